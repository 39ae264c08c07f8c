/*
 * Checks a championship's stored configuration and lists each problem it finds as a clickable
 * task. The check button resets the panel and then runs CheckChampionShip on a thread-pool task.
 * That method walks every ticked step, sizes a progress bar for each, and sends each finding
 * through InvokeMessage into the task list on the UI thread. The cts field is the shared state: it
 * is non-null while a check can still be cancelled, and Reset_Click, DoSave and the end of the
 * check each read or clear it. Clicking a listed task goes through NatigateTo, which opens the
 * matching configurator step or the print preferences dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Tools;

using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.PrintPreferences;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms;
using de.allalia.Libraries.Components.Gradient;
using de.allalia.Libraries.IO.err;
using de.allalia.Framework.Database;
using de.allalia.Framework.Licence;

using de.allalia.ChampionSeries.Modules.Configurator.Properties;

using DBObjects = de.allalia.Framework.Database.DBObjects;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_7_Control
{
    /// <summary>
    /// Hosted by the configurator through IPanelDescriptor. Several of its public members are
    /// empty; all checking work starts from the check button and runs off the UI thread, so every
    /// write to a control during a check goes through one of the Invoke helpers at the end of the
    /// class.
    /// </summary>
    public class CheckInputPanel : UserControl, IPanelDescriptor
    {
        /// <summary>
        /// Entry-fee flags that record which fee kinds are missing. SINGLE and TEAM each mark one
        /// kind and BOTH marks both. BOTH happens to equal SINGLE plus TEAM, but the fee checks
        /// reach it with a conditional ("was SINGLE, now team too, so BOTH"), not by adding or
        /// or-ing the values.
        /// </summary>
        private const int NONE = 0;
        private const int SINGLE = 1;
        private const int TEAM = 2;
        private const int BOTH = 3;

        /// <summary>
        /// Holds one source per running check and is null when no check is registered. Reset_Click
        /// uses that null test to choose between cancelling a check and clearing the results, so
        /// every path that ends a check has to dispose the source and set it back to null.
        /// </summary>
        private CancellationTokenSource cts;
        
        /// <summary>
        /// Pseudo-step value for findings that must open the print preferences dialog instead of a
        /// configurator step. NatigateTo reaches its print branch only when Enum.IsDefined rejects
        /// this value for the Steps enum, and InvokeMessage gives these findings their own category
        /// text.
        /// </summary>
        private const int PRINT_SETTINGS = -101;

        private Panel pProgress;
        private Label lTotal;
        private Label lS_1_Rules;
        private Label lS_0_Common;
        private Label lS_2_StarterInput;
        private Label lS_3_Startplan;
        private Label lS_4_StarterPlanning;
        private Label lS_5_Entryfees;
        private Label lS_7_ResultInput;
        private Label lS_6_HelperPlan;
        private GradientPanel pControl;
        private Button btReset;
        private Button btControl;
        private TaskListPanel pTaskList;
        private CheckBox cbWarnings;
        private Label lStepChoice;
        private CheckBox cbS0_Common;
        private CheckBox cbS5_Entryfees;
        private CheckBox cbS4_StarterPlanning;
        private CheckBox cbS3_Startplan;
        private CheckBox cbS2_StarterInput;
        private CheckBox cbS1_Rules;
        private CheckBox cbS6_HelperPlan;
        private CheckBox cbS7_ResultInput;
        private Button btExportToExcel;
        private Button btExportToClipboard;
        private CheckBox cbIgnore;
        private ProgressBarAdv pbSfS1_Rules;
        private ProgressBarAdv pbSfS0_Common;
        private ProgressBarAdv pbSfS3_Startplan;
        private ProgressBarAdv pbSfS4_StarterPlanning;
        private ProgressBarAdv pbSfS7_ResultInput;
        private ProgressBarAdv pbSfS5_Entryfees;
        private ProgressBarAdv pbSfS2_StarterInput;
        private ProgressBarAdv pbSfTotal;
        private ProgressBarAdv pbSfS6_HelperPlan;
        private Panel pProgressHeader;
        private Label lProgressHeader;
        private GradientDivider dgProgressDivider;

        /// <summary>
        ///     Erforderliche Designervariable.
        /// </summary>
        private readonly Container components;

        /// <summary>
        /// Builds the designer layout, then applies the module's colour scheme and, in VM report
        /// mode, cuts the step list down to the starter-input row. It must finish before any check
        /// runs, because CheckChampionShip decides which steps to run from the checkbox states set
        /// here.
        /// </summary>
        public CheckInputPanel ()
        {
            InitializeComponent();
            // Percentage text stays hidden until a check starts. This call runs on the creating
            // thread, so InvokeTextVisible sets the property directly instead of marshalling.
            ShowProgressBarFont (false);
            
            // Each step bar except the hidden helper-plan bar, plus the total bar, starts empty;
            // Reset_Click zeroes the same set of bars.
            this.pbSfS0_Common.Value = 0;
            this.pbSfS1_Rules.Value = 0;
            this.pbSfS2_StarterInput.Value = 0;
            this.pbSfS3_Startplan.Value = 0;
            this.pbSfS4_StarterPlanning.Value = 0;
            this.pbSfS5_Entryfees.Value = 0;
            this.pbSfS7_ResultInput.Value = 0;
            this.pbSfTotal.Value = 0;
            
            // Clicking a task in the list reaches TaskPanel_TaskClicked, which hands the finding
            // stored in the task's Tag to NatigateTo.
            this.pTaskList.TaskClicked += new TaskListPanel.TaskEventHandler (TaskPanel_TaskClicked);
            
            // The colours come from the module's shared scheme and overwrite the fixed colours
            // assigned in InitializeComponent, so designer colour edits have no visible effect
            // here.
            this.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
            this.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
            pControl.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
            pControl.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            dgProgressDivider.GradientColorOne = ModuleContext.Instance.ColorControl.BackColor;
            dgProgressDivider.GradientColorTwo = ModuleContext.Instance.ColorControl.DesktopColor;
           
            this.pbSfS0_Common.ForeColor = ModuleContext.Instance.ColorControl.BackColor;
            this.pbSfS1_Rules.ForeColor = ModuleContext.Instance.ColorControl.BackColor;
            this.pbSfS2_StarterInput.ForeColor = ModuleContext.Instance.ColorControl.BackColor;
            this.pbSfS3_Startplan.ForeColor = ModuleContext.Instance.ColorControl.BackColor;
            this.pbSfS4_StarterPlanning.ForeColor = ModuleContext.Instance.ColorControl.BackColor;
            this.pbSfS5_Entryfees.ForeColor = ModuleContext.Instance.ColorControl.BackColor;
            this.pbSfS7_ResultInput.ForeColor = ModuleContext.Instance.ColorControl.BackColor;
            // The total bar takes the highlight colour while the step bars take the normal back
            // colour, which sets the total apart from the steps.
            this.pbSfTotal.ForeColor = ModuleContext.Instance.ColorControl.HighlightBackColor;

            btControl.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btReset.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btExportToExcel.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btExportToClipboard.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            // VM report mode keeps a single visible row. The panel is cut to 75 pixels high, and
            // the starter-input label and bar take over the first row's position at y=32.
            if (ModuleContext.Instance.IsVMReport)
            {
                this.pProgress.Height = 75;
                //Startergabe-Schritt ausblenden
                this.cbS2_StarterInput.Location = this.cbS0_Common.Location;
                // Only the checkbox is hidden. It stays checked from the designer, so
                // CheckChampionShip still runs the starter-input step, and that step's label and
                // bar now sit in the top row.
                this.cbS2_StarterInput.Visible = false;
                this.lS_2_StarterInput.Location = this.lS_0_Common.Location;
                this.pbSfS2_StarterInput.Location = this.pbSfS0_Common.Location;

                // The total label and bar are moved level with the rules row and then hidden, so
                // the total bar keeps counting during a check but is never shown in this mode.
                this.lTotal.Location = new Point (this.lS_1_Rules.Location.X, this.lS_1_Rules.Location.Y + 5);
                this.pbSfTotal.Location = new System.Drawing.Point (this.pbSfS1_Rules.Location.X, this.pbSfS1_Rules.Location.Y + 5);
                this.lTotal.Visible = false;
                this.pbSfTotal.Visible = false;

                // Unchecking matters as well as hiding, because CheckChampionShip reads Checked
                // and not Visible. Each step unchecked below adds nothing to the total and runs
                // none of its checks.
                this.cbS0_Common.Visible = false;
                this.cbS0_Common.Checked = false;
                // These labels are disposed, not hidden, which removes them from the progress
                // panel. Any later code that touches them must allow for a disposed control in VM
                // report mode.
                this.lS_0_Common.Dispose ();
                this.pbSfS0_Common.Visible = false;

                this.cbS1_Rules.Visible = false;
                this.cbS1_Rules.Checked = false;
                this.lS_1_Rules.Dispose ();
                this.pbSfS1_Rules.Visible = false;

                this.cbS3_Startplan.Visible = false;
                this.cbS3_Startplan.Checked = false;
                this.lS_3_Startplan.Dispose ();
                this.pbSfS3_Startplan.Visible = false;

                this.cbS4_StarterPlanning.Visible = false;
                this.cbS4_StarterPlanning.Checked = false;
                this.lS_4_StarterPlanning.Dispose ();
                this.pbSfS4_StarterPlanning.Visible = false;

                this.cbS5_Entryfees.Visible = false;
                this.cbS5_Entryfees.Checked = false;
                this.lS_5_Entryfees.Dispose ();
                this.pbSfS5_Entryfees.Visible = false;

                this.cbS7_ResultInput.Visible = false;
                this.cbS7_ResultInput.Checked = false;
                this.lS_7_ResultInput.Dispose ();
                this.pbSfS7_ResultInput.Visible = false;
            }
        }

        /// <summary>
        ///     Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            // components is readonly and is never assigned in this class, so the null-conditional
            // call is what keeps this line from failing; the child controls are disposed by the
            // base class.
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose (disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        ///     Erforderliche Methode für die Designerunterstützung.
        ///     Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent ()
        {
            // The resource manager supplies only the header label's starting image.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (CheckInputPanel));
            this.pTaskList = new de.allalia.ChampionSeries.Modules.Configurator.view.controlforms.TaskListPanel ();
            this.pProgress = new System.Windows.Forms.Panel ();
            this.pbSfTotal = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv ();
            this.pbSfS6_HelperPlan = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv ();
            this.pbSfS7_ResultInput = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv ();
            this.pbSfS5_Entryfees = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv ();
            this.pbSfS4_StarterPlanning = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv ();
            this.pbSfS1_Rules = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv ();
            this.pbSfS0_Common = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv ();
            this.pbSfS2_StarterInput = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv ();
            this.pbSfS3_Startplan = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv ();
            this.cbS7_ResultInput = new System.Windows.Forms.CheckBox ();
            this.cbS1_Rules = new System.Windows.Forms.CheckBox ();
            this.cbS2_StarterInput = new System.Windows.Forms.CheckBox ();
            this.cbS3_Startplan = new System.Windows.Forms.CheckBox ();
            this.cbS4_StarterPlanning = new System.Windows.Forms.CheckBox ();
            this.cbS6_HelperPlan = new System.Windows.Forms.CheckBox ();
            this.cbS5_Entryfees = new System.Windows.Forms.CheckBox ();
            this.cbS0_Common = new System.Windows.Forms.CheckBox ();
            this.lStepChoice = new System.Windows.Forms.Label ();
            this.lS_7_ResultInput = new System.Windows.Forms.Label ();
            this.lS_6_HelperPlan = new System.Windows.Forms.Label ();
            this.lS_5_Entryfees = new System.Windows.Forms.Label ();
            this.lS_4_StarterPlanning = new System.Windows.Forms.Label ();
            this.lS_3_Startplan = new System.Windows.Forms.Label ();
            this.lS_2_StarterInput = new System.Windows.Forms.Label ();
            this.lS_0_Common = new System.Windows.Forms.Label ();
            this.lS_1_Rules = new System.Windows.Forms.Label ();
            this.lTotal = new System.Windows.Forms.Label ();
            this.pControl = new de.allalia.Libraries.Components.Gradient.GradientPanel ();
            this.btControl = new System.Windows.Forms.Button ();
            this.cbIgnore = new System.Windows.Forms.CheckBox ();
            this.cbWarnings = new System.Windows.Forms.CheckBox ();
            this.btExportToClipboard = new System.Windows.Forms.Button ();
            this.btExportToExcel = new System.Windows.Forms.Button ();
            this.btReset = new System.Windows.Forms.Button ();
            this.pProgressHeader = new System.Windows.Forms.Panel ();
            this.dgProgressDivider = new de.allalia.Libraries.Components.Gradient.GradientDivider ();
            this.lProgressHeader = new System.Windows.Forms.Label ();
            // Each SuspendLayout and BeginInit here is paired with a ResumeLayout or EndInit at
            // the end of the method; keep these pairs balanced when adding controls.
            this.pProgress.SuspendLayout ();
            ((System.ComponentModel.ISupportInitialize) (this.pbSfTotal)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize) (this.pbSfS6_HelperPlan)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize) (this.pbSfS7_ResultInput)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize) (this.pbSfS5_Entryfees)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize) (this.pbSfS4_StarterPlanning)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize) (this.pbSfS1_Rules)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize) (this.pbSfS0_Common)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize) (this.pbSfS2_StarterInput)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize) (this.pbSfS3_Startplan)).BeginInit ();
            this.pControl.SuspendLayout ();
            this.pProgressHeader.SuspendLayout ();
            this.SuspendLayout ();
            // 
            // pMessages
            // 
            this.pTaskList.AutoScroll = true;
            this.pTaskList.BackColor = System.Drawing.Color.White;
            this.pTaskList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pTaskList.Location = new System.Drawing.Point (0, 332);
            // The control is named pMessages although the field is pTaskList; code in this class
            // reaches it only through the field.
            this.pTaskList.Name = "pMessages";
            this.pTaskList.Size = new System.Drawing.Size (791, 102);
            this.pTaskList.TabIndex = 0;
            // 
            // pProgress
            // 
            this.pProgress.Controls.Add (this.pbSfTotal);
            this.pProgress.Controls.Add (this.pbSfS6_HelperPlan);
            this.pProgress.Controls.Add (this.pbSfS7_ResultInput);
            this.pProgress.Controls.Add (this.pbSfS5_Entryfees);
            this.pProgress.Controls.Add (this.pbSfS4_StarterPlanning);
            this.pProgress.Controls.Add (this.pbSfS1_Rules);
            this.pProgress.Controls.Add (this.pbSfS0_Common);
            this.pProgress.Controls.Add (this.pbSfS2_StarterInput);
            this.pProgress.Controls.Add (this.pbSfS3_Startplan);
            this.pProgress.Controls.Add (this.cbS7_ResultInput);
            this.pProgress.Controls.Add (this.cbS1_Rules);
            this.pProgress.Controls.Add (this.cbS2_StarterInput);
            this.pProgress.Controls.Add (this.cbS3_Startplan);
            this.pProgress.Controls.Add (this.cbS4_StarterPlanning);
            this.pProgress.Controls.Add (this.cbS6_HelperPlan);
            this.pProgress.Controls.Add (this.cbS5_Entryfees);
            this.pProgress.Controls.Add (this.cbS0_Common);
            this.pProgress.Controls.Add (this.lStepChoice);
            this.pProgress.Controls.Add (this.lS_7_ResultInput);
            this.pProgress.Controls.Add (this.lS_6_HelperPlan);
            this.pProgress.Controls.Add (this.lS_5_Entryfees);
            this.pProgress.Controls.Add (this.lS_4_StarterPlanning);
            this.pProgress.Controls.Add (this.lS_3_Startplan);
            this.pProgress.Controls.Add (this.lS_2_StarterInput);
            this.pProgress.Controls.Add (this.lS_0_Common);
            this.pProgress.Controls.Add (this.lS_1_Rules);
            this.pProgress.Controls.Add (this.lTotal);
            this.pProgress.Dock = System.Windows.Forms.DockStyle.Top;
            this.pProgress.Location = new System.Drawing.Point (0, 53);
            this.pProgress.Name = "pProgress";
            this.pProgress.Size = new System.Drawing.Size (791, 279);
            this.pProgress.TabIndex = 0;
            // 
            // pbSfTotal
            // 
            this.pbSfTotal.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            // Every step bar below repeats these settings. They differ only in Location, Name and,
            // for the helper-plan bar, Visible; their ForeColor is replaced later by the
            // constructor.
            this.pbSfTotal.BackgroundStyle = Syncfusion.Windows.Forms.Tools.ProgressBarBackgroundStyles.MultipleColors;
            this.pbSfTotal.BackMultipleColors = new System.Drawing.Color[] {
                    System.Drawing.Color.Empty};
            this.pbSfTotal.BackSegments = false;
            this.pbSfTotal.BorderColor = System.Drawing.Color.FromArgb (((int) (((byte) (147)))), ((int) (((byte) (149)))), ((int) (((byte) (152)))));
            this.pbSfTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSfTotal.CustomText = null;
            this.pbSfTotal.CustomWaitingRender = false;
            this.pbSfTotal.FontColor = System.Drawing.Color.DimGray;
            this.pbSfTotal.ForegroundImage = null;
            this.pbSfTotal.GradientEndColor = System.Drawing.Color.FromArgb (((int) (((byte) (22)))), ((int) (((byte) (165)))), ((int) (((byte) (220)))));
            this.pbSfTotal.GradientStartColor = System.Drawing.Color.FromArgb (((int) (((byte) (22)))), ((int) (((byte) (165)))), ((int) (((byte) (220)))));
            this.pbSfTotal.Location = new System.Drawing.Point (192, 243);
            this.pbSfTotal.MultipleColors = new System.Drawing.Color[] {
                            System.Drawing.Color.Empty};
            this.pbSfTotal.Name = "pbSfTotal";
            this.pbSfTotal.SegmentWidth = 12;
            this.pbSfTotal.Size = new System.Drawing.Size (591, 23);
            this.pbSfTotal.TabIndex = 24;
            this.pbSfTotal.TextStyle = Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles.Both;
            this.pbSfTotal.ThemeName = "Constant";
            this.pbSfTotal.WaitingGradientWidth = 400;
            // 
            // pbSfS6_HelperPlan
            // 
            this.pbSfS6_HelperPlan.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.pbSfS6_HelperPlan.BackgroundStyle = Syncfusion.Windows.Forms.Tools.ProgressBarBackgroundStyles.MultipleColors;
            this.pbSfS6_HelperPlan.BackMultipleColors = new System.Drawing.Color[] {
                    System.Drawing.Color.Empty};
            this.pbSfS6_HelperPlan.BackSegments = false;
            this.pbSfS6_HelperPlan.BorderColor = System.Drawing.Color.FromArgb (((int) (((byte) (147)))), ((int) (((byte) (149)))), ((int) (((byte) (152)))));
            this.pbSfS6_HelperPlan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSfS6_HelperPlan.CustomText = null;
            this.pbSfS6_HelperPlan.CustomWaitingRender = false;
            this.pbSfS6_HelperPlan.FontColor = System.Drawing.Color.DimGray;
            this.pbSfS6_HelperPlan.ForegroundImage = null;
            this.pbSfS6_HelperPlan.GradientEndColor = System.Drawing.Color.FromArgb (((int) (((byte) (22)))), ((int) (((byte) (165)))), ((int) (((byte) (220)))));
            this.pbSfS6_HelperPlan.GradientStartColor = System.Drawing.Color.FromArgb (((int) (((byte) (22)))), ((int) (((byte) (165)))), ((int) (((byte) (220)))));
            this.pbSfS6_HelperPlan.Location = new System.Drawing.Point (192, 216);
            this.pbSfS6_HelperPlan.MultipleColors = new System.Drawing.Color[] {
                            System.Drawing.Color.Empty};
            this.pbSfS6_HelperPlan.Name = "pbSfS6_HelperPlan";
            this.pbSfS6_HelperPlan.SegmentWidth = 12;
            this.pbSfS6_HelperPlan.Size = new System.Drawing.Size (591, 23);
            this.pbSfS6_HelperPlan.TabIndex = 24;
            this.pbSfS6_HelperPlan.TextStyle = Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles.Both;
            this.pbSfS6_HelperPlan.ThemeName = "Constant";
            // The helper-plan bar is never shown and never has its value set, but its checkbox
            // stays checked, so the total still counts one item for that step.
            this.pbSfS6_HelperPlan.Visible = false;
            this.pbSfS6_HelperPlan.WaitingGradientWidth = 400;
            // 
            // pbSfS7_ResultInput
            // 
            this.pbSfS7_ResultInput.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.pbSfS7_ResultInput.BackgroundStyle = Syncfusion.Windows.Forms.Tools.ProgressBarBackgroundStyles.MultipleColors;
            this.pbSfS7_ResultInput.BackMultipleColors = new System.Drawing.Color[] {
                    System.Drawing.Color.Empty};
            this.pbSfS7_ResultInput.BackSegments = false;
            this.pbSfS7_ResultInput.BorderColor = System.Drawing.Color.FromArgb (((int) (((byte) (147)))), ((int) (((byte) (149)))), ((int) (((byte) (152)))));
            this.pbSfS7_ResultInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSfS7_ResultInput.CustomText = null;
            this.pbSfS7_ResultInput.CustomWaitingRender = false;
            this.pbSfS7_ResultInput.FontColor = System.Drawing.Color.DimGray;
            this.pbSfS7_ResultInput.ForegroundImage = null;
            this.pbSfS7_ResultInput.GradientEndColor = System.Drawing.Color.FromArgb (((int) (((byte) (22)))), ((int) (((byte) (165)))), ((int) (((byte) (220)))));
            this.pbSfS7_ResultInput.GradientStartColor = System.Drawing.Color.FromArgb (((int) (((byte) (22)))), ((int) (((byte) (165)))), ((int) (((byte) (220)))));
            this.pbSfS7_ResultInput.Location = new System.Drawing.Point (192, 189);
            this.pbSfS7_ResultInput.MultipleColors = new System.Drawing.Color[] {
                            System.Drawing.Color.Empty};
            this.pbSfS7_ResultInput.Name = "pbSfS7_ResultInput";
            this.pbSfS7_ResultInput.SegmentWidth = 12;
            this.pbSfS7_ResultInput.Size = new System.Drawing.Size (591, 23);
            this.pbSfS7_ResultInput.TabIndex = 24;
            this.pbSfS7_ResultInput.TextStyle = Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles.Both;
            this.pbSfS7_ResultInput.ThemeName = "Constant";
            this.pbSfS7_ResultInput.WaitingGradientWidth = 400;
            // 
            // pbSfS5_Entryfees
            // 
            this.pbSfS5_Entryfees.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.pbSfS5_Entryfees.BackgroundStyle = Syncfusion.Windows.Forms.Tools.ProgressBarBackgroundStyles.MultipleColors;
            this.pbSfS5_Entryfees.BackMultipleColors = new System.Drawing.Color[] {
                    System.Drawing.Color.Empty};
            this.pbSfS5_Entryfees.BackSegments = false;
            this.pbSfS5_Entryfees.BorderColor = System.Drawing.Color.FromArgb (((int) (((byte) (147)))), ((int) (((byte) (149)))), ((int) (((byte) (152)))));
            this.pbSfS5_Entryfees.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSfS5_Entryfees.CustomText = null;
            this.pbSfS5_Entryfees.CustomWaitingRender = false;
            this.pbSfS5_Entryfees.FontColor = System.Drawing.Color.DimGray;
            this.pbSfS5_Entryfees.ForegroundImage = null;
            this.pbSfS5_Entryfees.GradientEndColor = System.Drawing.Color.FromArgb (((int) (((byte) (22)))), ((int) (((byte) (165)))), ((int) (((byte) (220)))));
            this.pbSfS5_Entryfees.GradientStartColor = System.Drawing.Color.FromArgb (((int) (((byte) (22)))), ((int) (((byte) (165)))), ((int) (((byte) (220)))));
            this.pbSfS5_Entryfees.Location = new System.Drawing.Point (192, 162);
            this.pbSfS5_Entryfees.MultipleColors = new System.Drawing.Color[] {
                            System.Drawing.Color.Empty};
            this.pbSfS5_Entryfees.Name = "pbSfS5_Entryfees";
            this.pbSfS5_Entryfees.SegmentWidth = 12;
            this.pbSfS5_Entryfees.Size = new System.Drawing.Size (591, 23);
            this.pbSfS5_Entryfees.TabIndex = 24;
            this.pbSfS5_Entryfees.TextStyle = Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles.Both;
            this.pbSfS5_Entryfees.ThemeName = "Constant";
            this.pbSfS5_Entryfees.WaitingGradientWidth = 400;
            // 
            // pbSfS4_StarterPlanning
            // 
            this.pbSfS4_StarterPlanning.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.pbSfS4_StarterPlanning.BackgroundStyle = Syncfusion.Windows.Forms.Tools.ProgressBarBackgroundStyles.MultipleColors;
            this.pbSfS4_StarterPlanning.BackMultipleColors = new System.Drawing.Color[] {
                    System.Drawing.Color.Empty};
            this.pbSfS4_StarterPlanning.BackSegments = false;
            this.pbSfS4_StarterPlanning.BorderColor = System.Drawing.Color.FromArgb (((int) (((byte) (147)))), ((int) (((byte) (149)))), ((int) (((byte) (152)))));
            this.pbSfS4_StarterPlanning.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSfS4_StarterPlanning.CustomText = null;
            this.pbSfS4_StarterPlanning.CustomWaitingRender = false;
            this.pbSfS4_StarterPlanning.FontColor = System.Drawing.Color.DimGray;
            this.pbSfS4_StarterPlanning.ForegroundImage = null;
            this.pbSfS4_StarterPlanning.GradientEndColor = System.Drawing.Color.FromArgb (((int) (((byte) (22)))), ((int) (((byte) (165)))), ((int) (((byte) (220)))));
            this.pbSfS4_StarterPlanning.GradientStartColor = System.Drawing.Color.FromArgb (((int) (((byte) (22)))), ((int) (((byte) (165)))), ((int) (((byte) (220)))));
            this.pbSfS4_StarterPlanning.Location = new System.Drawing.Point (192, 136);
            this.pbSfS4_StarterPlanning.MultipleColors = new System.Drawing.Color[] {
                            System.Drawing.Color.Empty};
            this.pbSfS4_StarterPlanning.Name = "pbSfS4_StarterPlanning";
            this.pbSfS4_StarterPlanning.SegmentWidth = 12;
            this.pbSfS4_StarterPlanning.Size = new System.Drawing.Size (591, 23);
            this.pbSfS4_StarterPlanning.TabIndex = 24;
            this.pbSfS4_StarterPlanning.TextStyle = Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles.Both;
            this.pbSfS4_StarterPlanning.ThemeName = "Constant";
            this.pbSfS4_StarterPlanning.WaitingGradientWidth = 400;
            // 
            // pbSfS1_Rules
            // 
            this.pbSfS1_Rules.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.pbSfS1_Rules.BackgroundStyle = Syncfusion.Windows.Forms.Tools.ProgressBarBackgroundStyles.MultipleColors;
            this.pbSfS1_Rules.BackMultipleColors = new System.Drawing.Color[] {
                    System.Drawing.Color.Empty};
            this.pbSfS1_Rules.BackSegments = false;
            this.pbSfS1_Rules.BorderColor = System.Drawing.Color.FromArgb (((int) (((byte) (147)))), ((int) (((byte) (149)))), ((int) (((byte) (152)))));
            this.pbSfS1_Rules.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSfS1_Rules.CustomText = null;
            this.pbSfS1_Rules.CustomWaitingRender = false;
            this.pbSfS1_Rules.FontColor = System.Drawing.Color.DimGray;
            this.pbSfS1_Rules.ForegroundImage = null;
            this.pbSfS1_Rules.GradientEndColor = System.Drawing.Color.FromArgb (((int) (((byte) (22)))), ((int) (((byte) (165)))), ((int) (((byte) (220)))));
            this.pbSfS1_Rules.GradientStartColor = System.Drawing.Color.FromArgb (((int) (((byte) (22)))), ((int) (((byte) (165)))), ((int) (((byte) (220)))));
            this.pbSfS1_Rules.Location = new System.Drawing.Point (192, 58);
            this.pbSfS1_Rules.MultipleColors = new System.Drawing.Color[] {
                            System.Drawing.Color.Empty};
            this.pbSfS1_Rules.Name = "pbSfS1_Rules";
            this.pbSfS1_Rules.SegmentWidth = 12;
            this.pbSfS1_Rules.Size = new System.Drawing.Size (591, 23);
            this.pbSfS1_Rules.TabIndex = 24;
            this.pbSfS1_Rules.TextStyle = Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles.Both;
            this.pbSfS1_Rules.ThemeName = "Constant";
            this.pbSfS1_Rules.WaitingGradientWidth = 400;
            // 
            // pbSfS0_Common
            // 
            this.pbSfS0_Common.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.pbSfS0_Common.BackgroundStyle = Syncfusion.Windows.Forms.Tools.ProgressBarBackgroundStyles.MultipleColors;
            this.pbSfS0_Common.BackMultipleColors = new System.Drawing.Color[] {
                    System.Drawing.Color.Empty};
            this.pbSfS0_Common.BackSegments = false;
            this.pbSfS0_Common.BorderColor = System.Drawing.Color.FromArgb (((int) (((byte) (147)))), ((int) (((byte) (149)))), ((int) (((byte) (152)))));
            this.pbSfS0_Common.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSfS0_Common.CustomText = null;
            this.pbSfS0_Common.CustomWaitingRender = false;
            this.pbSfS0_Common.FontColor = System.Drawing.Color.DimGray;
            this.pbSfS0_Common.ForegroundImage = null;
            this.pbSfS0_Common.GradientEndColor = System.Drawing.Color.FromArgb (((int) (((byte) (22)))), ((int) (((byte) (165)))), ((int) (((byte) (220)))));
            this.pbSfS0_Common.GradientStartColor = System.Drawing.Color.FromArgb (((int) (((byte) (22)))), ((int) (((byte) (165)))), ((int) (((byte) (220)))));
            this.pbSfS0_Common.Location = new System.Drawing.Point (192, 32);
            this.pbSfS0_Common.MultipleColors = new System.Drawing.Color[] {
                            System.Drawing.Color.Empty};
            this.pbSfS0_Common.Name = "pbSfS0_Common";
            this.pbSfS0_Common.SegmentWidth = 12;
            this.pbSfS0_Common.Size = new System.Drawing.Size (591, 23);
            this.pbSfS0_Common.TabIndex = 24;
            this.pbSfS0_Common.TextStyle = Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles.Both;
            this.pbSfS0_Common.ThemeName = "Constant";
            this.pbSfS0_Common.WaitingGradientWidth = 400;
            // 
            // pbSfS2_StarterInput
            // 
            this.pbSfS2_StarterInput.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.pbSfS2_StarterInput.BackgroundStyle = Syncfusion.Windows.Forms.Tools.ProgressBarBackgroundStyles.MultipleColors;
            this.pbSfS2_StarterInput.BackMultipleColors = new System.Drawing.Color[] {
                    System.Drawing.Color.Empty};
            this.pbSfS2_StarterInput.BackSegments = false;
            this.pbSfS2_StarterInput.BorderColor = System.Drawing.Color.FromArgb (((int) (((byte) (147)))), ((int) (((byte) (149)))), ((int) (((byte) (152)))));
            this.pbSfS2_StarterInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSfS2_StarterInput.CustomText = null;
            this.pbSfS2_StarterInput.CustomWaitingRender = false;
            this.pbSfS2_StarterInput.FontColor = System.Drawing.Color.DimGray;
            this.pbSfS2_StarterInput.ForegroundImage = null;
            this.pbSfS2_StarterInput.GradientEndColor = System.Drawing.Color.FromArgb (((int) (((byte) (22)))), ((int) (((byte) (165)))), ((int) (((byte) (220)))));
            this.pbSfS2_StarterInput.GradientStartColor = System.Drawing.Color.FromArgb (((int) (((byte) (22)))), ((int) (((byte) (165)))), ((int) (((byte) (220)))));
            this.pbSfS2_StarterInput.Location = new System.Drawing.Point (192, 84);
            this.pbSfS2_StarterInput.MultipleColors = new System.Drawing.Color[] {
                            System.Drawing.Color.Empty};
            this.pbSfS2_StarterInput.Name = "pbSfS2_StarterInput";
            this.pbSfS2_StarterInput.SegmentWidth = 12;
            this.pbSfS2_StarterInput.Size = new System.Drawing.Size (591, 23);
            this.pbSfS2_StarterInput.TabIndex = 24;
            this.pbSfS2_StarterInput.TextStyle = Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles.Both;
            this.pbSfS2_StarterInput.ThemeName = "Constant";
            this.pbSfS2_StarterInput.WaitingGradientWidth = 400;
            // 
            // pbSfS3_Startplan
            // 
            this.pbSfS3_Startplan.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.pbSfS3_Startplan.BackgroundStyle = Syncfusion.Windows.Forms.Tools.ProgressBarBackgroundStyles.MultipleColors;
            this.pbSfS3_Startplan.BackMultipleColors = new System.Drawing.Color[] {
                    System.Drawing.Color.Empty};
            this.pbSfS3_Startplan.BackSegments = false;
            this.pbSfS3_Startplan.BorderColor = System.Drawing.Color.FromArgb (((int) (((byte) (147)))), ((int) (((byte) (149)))), ((int) (((byte) (152)))));
            this.pbSfS3_Startplan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSfS3_Startplan.CustomText = null;
            this.pbSfS3_Startplan.CustomWaitingRender = false;
            this.pbSfS3_Startplan.FontColor = System.Drawing.Color.DimGray;
            this.pbSfS3_Startplan.ForegroundImage = null;
            this.pbSfS3_Startplan.GradientEndColor = System.Drawing.Color.FromArgb (((int) (((byte) (22)))), ((int) (((byte) (165)))), ((int) (((byte) (220)))));
            this.pbSfS3_Startplan.GradientStartColor = System.Drawing.Color.FromArgb (((int) (((byte) (22)))), ((int) (((byte) (165)))), ((int) (((byte) (220)))));
            this.pbSfS3_Startplan.Location = new System.Drawing.Point (192, 110);
            this.pbSfS3_Startplan.MultipleColors = new System.Drawing.Color[] {
                            System.Drawing.Color.Empty};
            this.pbSfS3_Startplan.Name = "pbSfS3_Startplan";
            this.pbSfS3_Startplan.SegmentWidth = 12;
            this.pbSfS3_Startplan.Size = new System.Drawing.Size (591, 23);
            this.pbSfS3_Startplan.TabIndex = 24;
            this.pbSfS3_Startplan.TextStyle = Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles.Both;
            this.pbSfS3_Startplan.ThemeName = "Constant";
            this.pbSfS3_Startplan.WaitingGradientWidth = 400;
            // 
            // cbS7_ResultInput
            // 
            this.cbS7_ResultInput.Checked = true;
            this.cbS7_ResultInput.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbS7_ResultInput.Location = new System.Drawing.Point (24, 189);
            this.cbS7_ResultInput.Name = "cbS7_ResultInput";
            this.cbS7_ResultInput.Size = new System.Drawing.Size (24, 24);
            this.cbS7_ResultInput.TabIndex = 23;
            // 
            // cbS1_Rules
            // 
            this.cbS1_Rules.Checked = true;
            this.cbS1_Rules.CheckState = System.Windows.Forms.CheckState.Checked;
            // The rules step cannot be deselected by the user; only the VM report branch of the
            // constructor unchecks it.
            this.cbS1_Rules.Enabled = false;
            this.cbS1_Rules.Location = new System.Drawing.Point (24, 58);
            this.cbS1_Rules.Name = "cbS1_Rules";
            this.cbS1_Rules.Size = new System.Drawing.Size (24, 24);
            this.cbS1_Rules.TabIndex = 22;
            // 
            // cbS2_StarterInput
            // 
            this.cbS2_StarterInput.Checked = true;
            this.cbS2_StarterInput.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbS2_StarterInput.Location = new System.Drawing.Point (24, 84);
            this.cbS2_StarterInput.Name = "cbS2_StarterInput";
            this.cbS2_StarterInput.Size = new System.Drawing.Size (24, 24);
            this.cbS2_StarterInput.TabIndex = 21;
            // 
            // cbS3_Startplan
            // 
            this.cbS3_Startplan.Checked = true;
            this.cbS3_Startplan.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbS3_Startplan.Location = new System.Drawing.Point (24, 110);
            this.cbS3_Startplan.Name = "cbS3_Startplan";
            this.cbS3_Startplan.Size = new System.Drawing.Size (24, 24);
            this.cbS3_Startplan.TabIndex = 20;
            // 
            // cbS4_StarterPlanning
            // 
            this.cbS4_StarterPlanning.Checked = true;
            this.cbS4_StarterPlanning.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbS4_StarterPlanning.Location = new System.Drawing.Point (24, 136);
            this.cbS4_StarterPlanning.Name = "cbS4_StarterPlanning";
            this.cbS4_StarterPlanning.Size = new System.Drawing.Size (24, 24);
            this.cbS4_StarterPlanning.TabIndex = 19;
            // 
            // cbS6_HelperPlan
            // 
            this.cbS6_HelperPlan.Checked = true;
            this.cbS6_HelperPlan.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbS6_HelperPlan.Location = new System.Drawing.Point (24, 216);
            this.cbS6_HelperPlan.Name = "cbS6_HelperPlan";
            this.cbS6_HelperPlan.Size = new System.Drawing.Size (24, 24);
            this.cbS6_HelperPlan.TabIndex = 18;
            // Hidden but still checked, so CheckChampionShip adds one total item for the
            // helper-plan step and steps the total bar once for it without running any checks.
            this.cbS6_HelperPlan.Visible = false;
            // 
            // cbS5_Entryfees
            // 
            this.cbS5_Entryfees.Checked = true;
            this.cbS5_Entryfees.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbS5_Entryfees.Location = new System.Drawing.Point (24, 162);
            this.cbS5_Entryfees.Name = "cbS5_Entryfees";
            this.cbS5_Entryfees.Size = new System.Drawing.Size (24, 24);
            this.cbS5_Entryfees.TabIndex = 18;
            // 
            // cbS0_Common
            // 
            this.cbS0_Common.Checked = true;
            this.cbS0_Common.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbS0_Common.Location = new System.Drawing.Point (24, 32);
            this.cbS0_Common.Name = "cbS0_Common";
            this.cbS0_Common.Size = new System.Drawing.Size (24, 24);
            this.cbS0_Common.TabIndex = 17;
            // 
            // lStepChoice
            // 
            this.lStepChoice.Location = new System.Drawing.Point (8, 8);
            this.lStepChoice.Name = "lStepChoice";
            this.lStepChoice.Size = new System.Drawing.Size (240, 16);
            this.lStepChoice.TabIndex = 16;
            this.lStepChoice.Text = "Folgende Schritte überprüfen:";
            // 
            // lS_7_ResultInput
            // 
            this.lS_7_ResultInput.Location = new System.Drawing.Point (64, 189);
            this.lS_7_ResultInput.Name = "lS_7_ResultInput";
            this.lS_7_ResultInput.Size = new System.Drawing.Size (122, 24);
            this.lS_7_ResultInput.TabIndex = 14;
            this.lS_7_ResultInput.Text = "Ergebnis-Eingabe:";
            this.lS_7_ResultInput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lS_6_HelperPlan
            // 
            this.lS_6_HelperPlan.Location = new System.Drawing.Point (64, 216);
            this.lS_6_HelperPlan.Name = "lS_6_HelperPlan";
            this.lS_6_HelperPlan.Size = new System.Drawing.Size (122, 24);
            this.lS_6_HelperPlan.TabIndex = 12;
            this.lS_6_HelperPlan.Text = "Helfer-Plan";
            this.lS_6_HelperPlan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lS_6_HelperPlan.Visible = false;
            // 
            // lS_5_Entryfees
            // 
            this.lS_5_Entryfees.Location = new System.Drawing.Point (64, 162);
            this.lS_5_Entryfees.Name = "lS_5_Entryfees";
            this.lS_5_Entryfees.Size = new System.Drawing.Size (122, 24);
            this.lS_5_Entryfees.TabIndex = 12;
            this.lS_5_Entryfees.Text = "Startgelder:";
            this.lS_5_Entryfees.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lS_4_StarterPlanning
            // 
            this.lS_4_StarterPlanning.Location = new System.Drawing.Point (64, 136);
            this.lS_4_StarterPlanning.Name = "lS_4_StarterPlanning";
            this.lS_4_StarterPlanning.Size = new System.Drawing.Size (122, 24);
            this.lS_4_StarterPlanning.TabIndex = 10;
            this.lS_4_StarterPlanning.Text = "Starter-Einplanung:";
            this.lS_4_StarterPlanning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lS_3_Startplan
            // 
            this.lS_3_Startplan.Location = new System.Drawing.Point (64, 110);
            this.lS_3_Startplan.Name = "lS_3_Startplan";
            this.lS_3_Startplan.Size = new System.Drawing.Size (122, 24);
            this.lS_3_Startplan.TabIndex = 8;
            this.lS_3_Startplan.Text = "Startplan:";
            this.lS_3_Startplan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lS_2_StarterInput
            // 
            this.lS_2_StarterInput.Location = new System.Drawing.Point (64, 84);
            this.lS_2_StarterInput.Name = "lS_2_StarterInput";
            this.lS_2_StarterInput.Size = new System.Drawing.Size (122, 24);
            this.lS_2_StarterInput.TabIndex = 6;
            this.lS_2_StarterInput.Text = "Startereingabe:";
            this.lS_2_StarterInput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lS_0_Common
            // 
            this.lS_0_Common.Location = new System.Drawing.Point (64, 32);
            this.lS_0_Common.Name = "lS_0_Common";
            this.lS_0_Common.Size = new System.Drawing.Size (122, 24);
            this.lS_0_Common.TabIndex = 3;
            this.lS_0_Common.Text = "Allgemeines:";
            this.lS_0_Common.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lS_1_Rules
            // 
            this.lS_1_Rules.Location = new System.Drawing.Point (64, 56);
            this.lS_1_Rules.Name = "lS_1_Rules";
            this.lS_1_Rules.Size = new System.Drawing.Size (122, 32);
            this.lS_1_Rules.TabIndex = 1;
            // This label is taller than the others (32 instead of 24 pixels) so its longer text
            // can wrap onto two lines.
            this.lS_1_Rules.Text = "Disziplinen und Mannschaftsregeln:";
            // 
            // lTotal
            // 
            this.lTotal.Location = new System.Drawing.Point (64, 243);
            this.lTotal.Name = "lTotal";
            this.lTotal.Size = new System.Drawing.Size (122, 24);
            this.lTotal.TabIndex = 0;
            this.lTotal.Text = "Gesamtfortschritt:";
            this.lTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pControl
            // 
            this.pControl.Controls.Add (this.btControl);
            this.pControl.Controls.Add (this.cbIgnore);
            this.pControl.Controls.Add (this.cbWarnings);
            this.pControl.Controls.Add (this.btExportToClipboard);
            this.pControl.Controls.Add (this.btExportToExcel);
            this.pControl.Controls.Add (this.btReset);
            this.pControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            // This colour and the button colours below are overwritten by the constructor from the
            // module's colour scheme.
            this.pControl.GradientColorTwo = System.Drawing.Color.FromArgb (((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.pControl.Location = new System.Drawing.Point (0, 434);
            this.pControl.Name = "pControl";
            this.pControl.Size = new System.Drawing.Size (791, 45);
            this.pControl.TabIndex = 1;
            // 
            // btControl
            // 
            this.btControl.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btControl.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.btControl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btControl.Location = new System.Drawing.Point (266, 11);
            this.btControl.Name = "btControl";
            this.btControl.Size = new System.Drawing.Size (140, 24);
            this.btControl.TabIndex = 1;
            this.btControl.Text = "Eingaben &kontrollieren";
            this.btControl.UseVisualStyleBackColor = false;
            // The check button is disabled for the whole run and enabled again when the run ends
            // or when Reset cancels it.
            this.btControl.Click += new System.EventHandler (this.Control_Click);
            // 
            // cbIgnore
            // 
            this.cbIgnore.BackColor = System.Drawing.Color.Transparent;
            // When ticked, the rules, start-plan and entry-fee checks skip disciplines or contests
            // that have no starters. The rules warning about a discipline without starters appears
            // only when this box is not ticked.
            this.cbIgnore.Checked = true;
            this.cbIgnore.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbIgnore.Location = new System.Drawing.Point (6, 25);
            this.cbIgnore.Name = "cbIgnore";
            this.cbIgnore.Size = new System.Drawing.Size (275, 16);
            this.cbIgnore.TabIndex = 2;
            this.cbIgnore.Text = "&Disziplinen/Wettkämpfe ohne Starts ausblenden";
            this.cbIgnore.UseVisualStyleBackColor = false;
            // 
            // cbWarnings
            // 
            this.cbWarnings.BackColor = System.Drawing.Color.Transparent;
            // When unticked, InvokeMessage drops every warning. Errors and the final all-clear
            // message are still shown.
            this.cbWarnings.Checked = true;
            this.cbWarnings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbWarnings.Location = new System.Drawing.Point (6, 5);
            this.cbWarnings.Name = "cbWarnings";
            this.cbWarnings.Size = new System.Drawing.Size (200, 16);
            this.cbWarnings.TabIndex = 2;
            this.cbWarnings.Text = "&Warnungen anzeigen";
            this.cbWarnings.UseVisualStyleBackColor = false;
            // 
            // btExportToClipboard
            // 
            this.btExportToClipboard.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btExportToClipboard.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            // Both export buttons start disabled. EnableControls(false) turns them on when a check
            // begins, and they stay on until a reset takes the clearing path.
            this.btExportToClipboard.Enabled = false;
            this.btExportToClipboard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btExportToClipboard.Location = new System.Drawing.Point (664, 11);
            this.btExportToClipboard.Name = "btExportToClipboard";
            this.btExportToClipboard.Size = new System.Drawing.Size (120, 24);
            this.btExportToClipboard.TabIndex = 0;
            this.btExportToClipboard.Text = "&Zwischenablage";
            this.btExportToClipboard.UseVisualStyleBackColor = false;
            this.btExportToClipboard.Click += new System.EventHandler (this.ExportToClipboard_Click);
            // 
            // btExportToExcel
            // 
            this.btExportToExcel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btExportToExcel.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.btExportToExcel.Enabled = false;
            this.btExportToExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btExportToExcel.Location = new System.Drawing.Point (538, 11);
            this.btExportToExcel.Name = "btExportToExcel";
            this.btExportToExcel.Size = new System.Drawing.Size (120, 24);
            this.btExportToExcel.TabIndex = 0;
            this.btExportToExcel.Text = "&Excel-Export";
            this.btExportToExcel.UseVisualStyleBackColor = false;
            this.btExportToExcel.Click += new System.EventHandler (this.ExportToExcel_Click);
            // 
            // btReset
            // 
            this.btReset.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btReset.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.btReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btReset.Location = new System.Drawing.Point (412, 11);
            this.btReset.Name = "btReset";
            this.btReset.Size = new System.Drawing.Size (120, 24);
            this.btReset.TabIndex = 0;
            this.btReset.Text = "&Zurücksetzen";
            this.btReset.UseVisualStyleBackColor = false;
            // The same handler acts as the cancel button while a check runs, because
            // CheckChampionShip changes its caption and cts is non-null during that time.
            this.btReset.Click += new System.EventHandler (this.Reset_Click);
            // 
            // pProgressHeader
            // 
            this.pProgressHeader.Controls.Add (this.dgProgressDivider);
            this.pProgressHeader.Controls.Add (this.lProgressHeader);
            this.pProgressHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pProgressHeader.Location = new System.Drawing.Point (0, 0);
            this.pProgressHeader.Margin = new System.Windows.Forms.Padding (4);
            this.pProgressHeader.Name = "pProgressHeader";
            this.pProgressHeader.Size = new System.Drawing.Size (791, 53);
            this.pProgressHeader.TabIndex = 8;
            // 
            // dgProgressDivider
            // 
            this.dgProgressDivider.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.dgProgressDivider.GradientColorOne = System.Drawing.Color.FromArgb (((int) (((byte) (102)))), ((int) (((byte) (153)))), ((int) (((byte) (204)))));
            this.dgProgressDivider.Location = new System.Drawing.Point (11, 42);
            this.dgProgressDivider.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
            this.dgProgressDivider.Name = "dgProgressDivider";
            this.dgProgressDivider.Size = new System.Drawing.Size (763, 2);
            this.dgProgressDivider.TabIndex = 1;
            // 
            // lProgressHeader
            // 
            this.lProgressHeader.BackColor = System.Drawing.Color.Transparent;
            this.lProgressHeader.Font = new System.Drawing.Font ("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            // This image marks whether the progress panel is open. TogglePanel_Click and the end
            // of a check replace it.
            this.lProgressHeader.Image = ((System.Drawing.Image) (resources.GetObject ("lProgressHeader.Image")));
            this.lProgressHeader.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lProgressHeader.Location = new System.Drawing.Point (11, 12);
            this.lProgressHeader.Margin = new System.Windows.Forms.Padding (4, 0, 4, 0);
            this.lProgressHeader.Name = "lProgressHeader";
            this.lProgressHeader.Size = new System.Drawing.Size (197, 25);
            this.lProgressHeader.TabIndex = 0;
            this.lProgressHeader.Text = "       Überprüfung";
            this.lProgressHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // Clicking the header text shows or hides the progress panel.
            this.lProgressHeader.Click += new System.EventHandler (this.TogglePanel_Click);
            // 
            // CheckInputPanel
            // 
            this.BackColor = System.Drawing.Color.White;
            // Docking is laid out from the last added control to the first. So the header docks to
            // the top first, the progress panel docks below it, the control bar docks to the
            // bottom, and the task list fills what is left.
            this.Controls.Add (this.pTaskList);
            this.Controls.Add (this.pControl);
            this.Controls.Add (this.pProgress);
            this.Controls.Add (this.pProgressHeader);
            this.Name = "CheckInputPanel";
            this.Size = new System.Drawing.Size (791, 479);
            this.pProgress.ResumeLayout (false);
            ((System.ComponentModel.ISupportInitialize) (this.pbSfTotal)).EndInit ();
            ((System.ComponentModel.ISupportInitialize) (this.pbSfS6_HelperPlan)).EndInit ();
            ((System.ComponentModel.ISupportInitialize) (this.pbSfS7_ResultInput)).EndInit ();
            ((System.ComponentModel.ISupportInitialize) (this.pbSfS5_Entryfees)).EndInit ();
            ((System.ComponentModel.ISupportInitialize) (this.pbSfS4_StarterPlanning)).EndInit ();
            ((System.ComponentModel.ISupportInitialize) (this.pbSfS1_Rules)).EndInit ();
            ((System.ComponentModel.ISupportInitialize) (this.pbSfS0_Common)).EndInit ();
            ((System.ComponentModel.ISupportInitialize) (this.pbSfS2_StarterInput)).EndInit ();
            ((System.ComponentModel.ISupportInitialize) (this.pbSfS3_Startplan)).EndInit ();
            this.pControl.ResumeLayout (false);
            this.pProgressHeader.ResumeLayout (false);
            this.ResumeLayout (false);

        }
        #endregion

        /// <summary>
        /// No action needed: a check reads all of its data fresh each time it runs.
        /// </summary>
        public void PlanRefresh ()
        {
        }

        public void Init ()
        {
        }

        /// <summary>
        /// Handles leaving the panel. Only a cancel exit stops a running check, by cancelling and
        /// disposing its source and clearing cts. Returning null reports that there was nothing to
        /// save, and the cancel flag is never changed.
        /// </summary>
        public ErrorObject DoSave (PublicConstants.ExitType exit_type, ref bool _cancel_exit)
        {
            if (exit_type == PublicConstants.ExitType.CANCEL)
            {
                if (cts != null)
                {
                    cts.Cancel ();
                    cts.Dispose ();
                    cts = null;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns a fixed help key for this panel.
        /// </summary>
        public string GetHelpURL ()
        {
            return "control.dll";
        }

        public void DiszChanged (List<int> visitedWK)
        {
        }

        /// <summary>
        /// Reports the panel as already loaded, which fits Preload doing nothing.
        /// </summary>
        public Boolean IsPreloaded ()
        {
            return true;
        }

        public void Preload ()
        {
        }

        /// <summary>
        /// Gives focus to the check button so that Enter or its access key starts a check.
        /// </summary>
        public void SetFocus ()
        {
            btControl.Focus ();
        }

        /// <summary>
        /// Starts a check. Because this is async void, the UI thread stays free while the check
        /// runs. A cancellation raised inside the check, by InvokeIncrease or by the Task.Run
        /// token, is swallowed here; Reset_Click has already restored the buttons in that case.
        /// </summary>
        private async void Control_Click (object sender, System.EventArgs e)
        {
            // Resets first. With no check registered this zeroes the bars and clears the task
            // list, so every run starts from empty results.
            Reset_Click(sender, e);
            // Waits half a second, without blocking, between the reset and the start of the new
            // run.
            await System.Threading.Tasks.Task.Delay(500);
            if(cts!=null)
                cts.Dispose();
            // A new source for each run. The token created here is what CheckChampionShip compares
            // against cts at its end, so it clears only its own source.
            cts = new CancellationTokenSource();
            try
            {
                // Passing the token to Task.Run as well means a cancel that comes before the task
                // starts running ends it without calling CheckChampionShip.
                await System.Threading.Tasks.Task.Run(()=>CheckChampionShip(cts.Token), cts.Token);
            }
            catch (OperationCanceledException) { }
        }

        /// <summary>
        /// Runs on a thread-pool thread and writes controls only through Invoke. It first sets each
        /// bar's maximum, then runs each checked step in order, adding one step to the total bar
        /// for each unit counted in totalItms. Each InvokeIncrease is also a cancellation point:
        /// once the token is cancelled, the next one throws OperationCanceledException, which ends
        /// the run at that point.
        /// </summary>
        private void CheckChampionShip(CancellationToken token)
        {
            // Locks the option checkboxes, unlocks the export buttons, and reopens the progress
            // panel if it was collapsed.
            EnableControls(false);
            InvokeEnabled(btControl,false);

            // The reset button now reads as cancel; its caption is set back at the end of a run,
            // or by Reset_Click when the run is cancelled.
            this.Invoke(new Action(() => { btReset.Text = "&Abbruch"; }));

            // A single table variable is reused by several steps. Each step disposes the previous
            // contents before loading its own table.
            DataTable tabStart = new DataTable();
            // totalItms must equal the number of total-bar increments below. That is one at the
            // start, then for each checked step its count of total increments: two for starter
            // input, starter planning and entry fees, one for the others. With every box checked
            // (the hidden helper plan included) this gives 1+1+1+2+1+2+2+1+1 = 12. In VM report
            // mode only starter input and helper plan remain checked, which gives 1+2+1 = 4.
            int totalItms = 1;
            if (this.cbS0_Common.Checked)
                totalItms++;
            if (this.cbS1_Rules.Checked)
                totalItms++;
            if (this.cbS2_StarterInput.Checked)
                totalItms += 2;
            if (this.cbS3_Startplan.Checked)
                totalItms++;
            if (this.cbS4_StarterPlanning.Checked)
                totalItms += 2;
            if (this.cbS5_Entryfees.Checked)
                totalItms += 2;
            if (this.cbS6_HelperPlan.Checked)
                totalItms++;
            if (this.cbS7_ResultInput.Checked)
                totalItms++;

            InvokeMaximum(this.pbSfTotal, totalItms);
            // The common step steps its bar exactly twice, once before and once after its single
            // check, so its maximum is 2.
            InvokeMaximum(this.pbSfS0_Common, 2);

            InvokeMaximum(this.pbSfS1_Rules, DisciplineControl.SortedDisciplines.Count);

            // This maximum comes from a separate count of start objects, not from the rows and
            // teams the loop visits. FinishProgressBar later fills the bar to this maximum
            // whatever the loop produced.
            InvokeMaximum(this.pbSfS2_StarterInput, DB_Starter.CountStartObjects(false));

            InvokeMaximum(this.pbSfS3_Startplan, DB_RulesConfig.CounAllOpenContests());

            // Starter planning steps its bar once for each unplanned manual start and once for
            // each distinct planned person, so its maximum adds these two counts.
            int steps = DBAccess.Connection.GetInt("SELECT count(*) FROM CS_START_PLAN where manual=True AND planned=false", -1);
            steps += DB_Members.CountActivePersons();
            InvokeMaximum(this.pbSfS4_StarterPlanning, steps);

            // Entry fees step their bar once for each discipline fee row and once for each contest
            // fee row, so the maximum adds the discipline and contest counts.
            steps = DisciplineControl.SortedDisciplines.Count + ContestControl.AllContests.Count;
            InvokeMaximum(this.pbSfS5_Entryfees, steps);

            // The 1 is for the increment made before the result loop begins; each start adds one
            // more.
            steps = 1 + DBAccess.Connection.GetInt("SELECT count(*) FROM CS_STARTS", -1);
            InvokeMaximum(this.pbSfS7_ResultInput, steps);

            // Turns on the percentage text for the bars now that they have real maximums.
            ShowProgressBarFont(true);
            // Accounts for the leading 1 in totalItms.
            InvokeIncrease(pbSfTotal, token);

            if (this.cbS0_Common.Checked)
            {
                InvokeIncrease(pbSfS0_Common, token);
                // Only the organiser field is checked; an empty value gives a warning and an
                // increment follows whether or not one was raised.
                if (ChampionshipControl.Instance.Leader.Length <= 0)
                {
                    S7ControlObject s7ChkObj = new S7ControlObject
                    { ErrorType = Task.TaskIcon.Warning, Message = "Es wurde kein Veranstalter eingetragen", Step = (int)PublicConstants.Configurator.Steps.COMMON, Item = null };
                    InvokeMessage(s7ChkObj);
                }
                InvokeIncrease(pbSfS0_Common, token);
                InvokeIncrease(pbSfTotal, token);
            }

            if (this.cbS1_Rules.Checked)
            {
                // Each discipline gets two independent checks, and either one, both or neither may
                // raise a message. The bar steps once for each discipline.
                foreach (Discipline disz in DisciplineControl.SortedDisciplines)
                {
                    // The no-starters warning applies only to disciplines whose class
                    // configuration is still open, and only when the ignore box is unticked. With
                    // that box ticked, such disciplines are hidden from the findings instead of
                    // being reported.
                    if (!DisciplineControl.GetClassConfig(disz.DIS_ID).IsClosed() && !cbIgnore.Checked && DB_Starter.CountDisciplineStarter(disz.DIS_ID) == 0)
                    {
                        S7ControlObject s7ChkObj = new S7ControlObject
                        {
                            ErrorType = Task.TaskIcon.Warning,
                            Message = "Disziplin " + disz.Code + " wurde konfiguriert, enthält aber keinen Starter",
                            Step = (int)PublicConstants.Configurator.Steps.DISCIPLINES_CONFIG,
                            Item = disz.DIS_ID.ToString()
                        };
                        InvokeMessage(s7ChkObj);
                    }

                    // A missing or whitespace-only print label is an error. Its step is
                    // PRINT_SETTINGS, so clicking it opens print preferences with this
                    // discipline's id as the item.
                    if (disz.PrintLabel == null || string.IsNullOrEmpty(disz.PrintLabel.Trim()))
                    {
                        S7ControlObject s7ChkObj = new S7ControlObject {
                            ErrorType = Task.TaskIcon.Error,
                            Message = $"Für Disziplin {disz.Code} wurde keine Druckbezeichnung angegeben (Korrektur über Menü Drucken>Druck-Einstellungen).",
                            Step = PRINT_SETTINGS,
                            Item = disz.DIS_ID.ToString()
                        };
                        InvokeMessage(s7ChkObj);
                    }

                    // Steps once for each discipline whether or not any message was raised.
                    InvokeIncrease(pbSfS1_Rules, token);
                }
                InvokeIncrease(pbSfTotal, token);
            }

            if (this.cbS2_StarterInput.Checked)
            {
                // Each start row becomes a Starter2 that the permission, class and result checks
                // below share. The bar steps once for each row.
                foreach (DataRow taf in DB_Starter.GetAllStarts().Rows)
                {
                    // A missing start number becomes -1. The contest is looked up by id, and its
                    // discipline and class drive the checks that follow.
                    Starter2 s = new Starter2 {
                        SID = DBObjects.GetIntByDefault(taf["StartNr"], -1),
                        WKPNr = taf["WKP"].ToString(),
                        Contest = (AbstractContest) ContestControl.Get(DBObjects.GetInt(taf["CON_ID"])),
                        Name = DBObjects.GetString(taf["Name"]) + ", " + DBObjects.GetString(taf["Firstname"]),
                        Club = new Club(DBObjects.GetInt(taf["VID"]), DBObjects.GetString(taf["Verein"]), Club.Associations.NONE)
                    };

                    // This check is skipped under the SYROVAN licence, and that licence also uses
                    // the more lenient class comparison below.
                    if( !LicenceHost.CurrentLicence.IsSYROVAN && !DB_Starter.CheckStartAllowed(s.Contest.Discipline, s.WKPNr))
                    {
                        S7ControlObject s7ChkObj = new S7ControlObject
                        {
                            ErrorType = Task.TaskIcon.Warning,
                            Message = $"Starter {s.Name} ({s.SID}) darf laut Stammdaten in Disziplin {s.Contest.Discipline.Code}  nicht für Verein {s.Club.Label} schießen.",
                            Step = (int)PublicConstants.Configurator.Steps.STARTER_INPUT,
                            Item = s.Contest.DIS_ID.ToString()
                        };
                        InvokeMessage(s7ChkObj);
                    }

                    // The class check needs the member's master record. When no row matches the
                    // start's member number, the class check is skipped for that start and no
                    // message is raised.
                    DataTable tabPerson = DB_Members.GetMember(s.WKPNr);
                    if( tabPerson.Rows.Count >= 1 )
                    {
                        DataRow row = tabPerson.Rows[0];

                        string sClassCode;
                        string sMessage;
                        // The expected class is worked out from birth class, declared classes per
                        // discipline type, disabled-shooter classes, birth date and sex. Only the
                        // first matching member row is used.
                        Person person = new Person
                        {
                            ClassCodeByBirth = DBObjects.GetString(row["AK"]),
                            ClassCodeDeclaredStandard = DBObjects.GetString(row["ak_declared_standard"]),
                            ClassCodeDeclaredBenchrest = DBObjects.GetString(row["ak_declared_benchrest"]),
                            ClassCodeDeclaredArchery = DBObjects.GetString(row["ak_declared_archery"]),
                            ClassCodeDisabledGun = DBObjects.GetString(row["ak_disabled_gun"]),
                            ClassCodeDisabledPistol = DBObjects.GetString(row["ak_disabled_pistol"]),
                            Birthdate = db.DBObjects.GetDate(row["GebDat"]),
                            Sex = (ChampionSeries.Framework.Objects.ObjectConstants.DB.Sex) DBObjects.GetInt(row["sex"])
                        };
                        // scc.ClassSingle is the single-entry class this person is expected to be
                        // in for the start's discipline; the start's contest class is compared
                        // against it.
                        StartClassConfig scc = StartClassConfig.GetClassConfig(person, (Discipline) s.Contest.Discipline, false);

                        if(LicenceHost.CurrentLicence.IsSYROVAN)
                        {
                            // Under SYROVAN, a starter may also be entered in an older class than
                            // the one their birth gives. The switch lists, for each birth class,
                            // the contest classes that are also allowed.
                            if( s.Contest.Class.CLA_ID != scc.ClassSingle?.CLA_ID )
                            {
                                // The outer test is also true when ClassSingle is null, since an
                                // int compared with a null int? counts as unequal. That case is
                                // caught here first and reported as an error meaning that no class
                                // was announced for this starter.
                                if (scc.ClassSingle == null)
                                {
                                    sClassCode = $"Für Starter {s.Name} ({s.SID}) ist keine Wertungsklasse ausgeschrieben (IST: {s.Contest.Code})";
                                    S7ControlObject s7ChkObj = new S7ControlObject
                                    {
                                        ErrorType = Task.TaskIcon.Error,
                                        Message = sClassCode,
                                        Step = (int)PublicConstants.Configurator.Steps.STARTER_INPUT,
                                        Item = s.Contest.DIS_ID.ToString()
                                    };
                                    InvokeMessage(s7ChkObj);
                                }
                                else
                                {
                                    // pass starts false and is set only when the contest class
                                    // code is in the allowed list for the expected code. For
                                    // example, expected "12" with a contest class of "14" or "16"
                                    // passes, while "10" fails. An expected code that is not in
                                    // the switch, or a contest with no class, never passes,
                                    // because a null comparison result is not equal to 0.
                                    var pass = false;
                                    switch (scc.ClassSingle?.Code)
                                    {
                                        case "10":
                                            if (s.Contest.Class?.Code.CompareTo("12") == 0) pass = true;
                                            if (s.Contest.Class?.Code.CompareTo("14") == 0) pass = true;
                                            if (s.Contest.Class?.Code.CompareTo("16") == 0) pass = true;
                                            break;
                                        case "12":
                                            if (s.Contest.Class?.Code.CompareTo("14") == 0) pass = true;
                                            if (s.Contest.Class?.Code.CompareTo("16") == 0) pass = true;
                                            break;
                                        case "14":
                                            if (s.Contest.Class?.Code.CompareTo("16") == 0) pass = true;
                                            break;
                                        case "11":
                                            if (s.Contest.Class?.Code.CompareTo("13") == 0) pass = true;
                                            if (s.Contest.Class?.Code.CompareTo("15") == 0) pass = true;
                                            if (s.Contest.Class?.Code.CompareTo("17") == 0) pass = true;
                                            break;
                                        case "13":
                                            if (s.Contest.Class?.Code.CompareTo("15") == 0) pass = true;
                                            if (s.Contest.Class?.Code.CompareTo("17") == 0) pass = true;
                                            break;
                                        case "15":
                                            if (s.Contest.Class?.Code.CompareTo("17") == 0) pass = true;
                                            break;
                                        case "22":
                                            if (s.Contest.Class?.Code.CompareTo("20") == 0) pass = true;
                                            if (s.Contest.Class?.Code.CompareTo("18") == 0) pass = true;
                                            if (s.Contest.Class?.Code.CompareTo("16") == 0) pass = true;
                                            break;
                                        case "20":
                                            if (s.Contest.Class?.Code.CompareTo("18") == 0) pass = true;
                                            if (s.Contest.Class?.Code.CompareTo("16") == 0) pass = true;
                                            break;
                                        case "18":
                                            if (s.Contest.Class?.Code.CompareTo("16") == 0) pass = true;
                                            break;
                                        case "23":
                                            if (s.Contest.Class?.Code.CompareTo("21") == 0) pass = true;
                                            if (s.Contest.Class?.Code.CompareTo("19") == 0) pass = true;
                                            if (s.Contest.Class?.Code.CompareTo("17") == 0) pass = true;
                                            break;
                                        case "21":
                                            if (s.Contest.Class?.Code.CompareTo("19") == 0) pass = true;
                                            if (s.Contest.Class?.Code.CompareTo("17") == 0) pass = true;
                                            break;
                                        case "19":
                                            if (s.Contest.Class?.Code.CompareTo("17") == 0) pass = true;
                                            break;
                                    };
                                    // A failed lookup gives an error that shows both the actual
                                    // contest code and the expected discipline.class code.
                                    if (!pass)
                                    {
                                        sClassCode = $"Starter {s.Name} ({s.SID}) ist in der falschen Wertungsklasse eingetragen (IST: {s.Contest.Code}, SOLL: {s.Contest.Discipline.Code}.{scc.ClassSingle.Code})";
                                        S7ControlObject s7ChkObj = new S7ControlObject
                                        {
                                            ErrorType = Task.TaskIcon.Error,
                                            Message = sClassCode,
                                            Step = (int)PublicConstants.Configurator.Steps.STARTER_INPUT,
                                            Item = s.Contest.DIS_ID.ToString()
                                        };
                                        InvokeMessage(s7ChkObj);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without that licence the class must match exactly. The message
                            // depends on whether any class was expected at all.
                            if (s.Contest.Class.CLA_ID != scc.ClassSingle?.CLA_ID)
                            {
                                if( scc.ClassSingle == null )
                                {
                                    sMessage =
                                        $"Für Starter {s.Name} ({s.SID}) ist keine Wertungsklasse ausgeschrieben (IST: {s.Contest.Code})";
                                }
                                else
                                {
                                    sMessage =
                                        $"Starter {s.Name} ({s.SID}) ist in der falschen Wertungsklasse eingetragen (IST: {s.Contest.Code}, SOLL: {s.Contest.Discipline.Code}.{scc.ClassSingle.Code})";
                                }
                                var s7ChkObj = new S7ControlObject
                                {
                                    ErrorType = Task.TaskIcon.Error,
                                    Message = sMessage,
                                    Step = (int)PublicConstants.Configurator.Steps.STARTER_INPUT,
                                    Item = s.Contest.DIS_ID.ToString()
                                };
                                InvokeMessage(s7ChkObj);
                            }
                        }

                        
                    }

                    // In VM report mode a start whose result is zero, or null (read as 0.0), gets
                    // a warning. This runs for every start row, whether or not a member record was
                    // found.
                    if (ModuleContext.Instance.IsVMReport)
                    {
                        s.Result = DBObjects.GetDecimal(taf["result"], 0.0M);
                        if (s.Result == decimal.Zero)
                        {
                            var s7ChkObj = new S7ControlObject
                            { ErrorType = Task.TaskIcon.Warning, 
                              Message = string.Format("Start {0} ( {1} {2}) hat kein Ergebnis, daher erfolgt keine Weitermeldung", s.SID, s.WKPNr, s.Name), 
                              Step = (int)PublicConstants.Configurator.Steps.STARTER_INPUT, 
                              Item = s.Contest.DIS_ID.ToString()
                            };
                            InvokeMessage(s7ChkObj);
                        }
                    }

                    InvokeIncrease(pbSfS2_StarterInput, token);
                }
                InvokeIncrease(pbSfTotal, token);

                // tabStart was never filled in this step, so this only disposes the empty table.
                tabStart.Dispose ();

                // Each team gets one error for each empty place between its current starter count
                // and its maximum size. For example, a team of maximum size 3 with one starter
                // raises messages for the 2nd and 3rd starters. The item is the contest code.
                foreach (Team team in DB_Teams.GetAllTeams ())
                {
                    for (int i = team.Starter.Count; i < team.MaxSize; i++)
                    {
                        var s7ChkObj = new S7ControlObject
                        {
                            ErrorType = Task.TaskIcon.Error,
                            Message = $"Für Mannschaft {team} (Startnummer {team.TID}, Wettkampf {team.Contest.Code}) wurde kein {i + 1}. Starter angegeben",
                            Step = (int)PublicConstants.Configurator.Steps.STARTER_INPUT,
                            Item = team.Contest.Code
                        };
                        InvokeMessage(s7ChkObj);
                    }
                    InvokeIncrease(pbSfS2_StarterInput, token);
                }
                // Fills the starter-input bar to the maximum set earlier, because rows plus teams
                // need not add up to that count.
                FinishProgressBar(pbSfS2_StarterInput, token);
                InvokeIncrease(pbSfTotal, token);
            }

            if (this.cbS3_Startplan.Checked)
            {
                // Starts the start-plan bar from zero, independent of any earlier value.
                InvokeValue(this.pbSfS3_Startplan, 0);
                tabStart.Dispose ();

                // Loads one row per open contest. Each row carries the location, date, begin time,
                // break, stands and round length that are checked below.
                tabStart = DB_Startplan.GetAllOpenContestDetails ();

                foreach (DataRow startRow in tabStart.Rows)
                {
                    int contId = DBObjects.GetInt(startRow["CON_ID"]);
                    // With the ignore box ticked, a contest with no starters in its super contest
                    // is skipped. The bar still steps so that it can reach its maximum.
                    if (cbIgnore.Checked && DB_Starter.CountStarterFromSuperContest(contId, true) == 0)
                    {
                        InvokeIncrease(pbSfS3_Startplan, token);
                        continue;
                    }

                    string conName = (string)startRow["Wettkampf"];
                    var parent = startRow["parent"];
                    // A row with a non-zero parent is checked only when that parent is the contest
                    // itself. Child contests of another parent are skipped with a bar step, so the
                    // plan is checked once for each parent.
                    if (!parent.Equals(DBNull.Value) && DBObjects.GetInt(parent) != 0) 
                    {
                        int parentId = DBObjects.GetInt(parent);
                        if (!parentId.Equals(contId))
                        {
                            InvokeIncrease(pbSfS3_Startplan, token);
                            continue;
                        }
                    }

                    // Every missing field is collected first, so one contest gives at most one
                    // combined error. For example, an empty location and no date give the list
                    // "Austragungsort, Datum".
                    List<string> missingEntries = new List<string>();
                    var beginTime = startRow["startbegin"];
                    var durationTime = startRow["startbreak"];
                    var using_standes = startRow["verwendet"];
                    var rotation_ms = startRow["Durchgang"];
                    var location = startRow["Ort"];
                    var start_date = startRow["startdate"];


                    // These casts assume the columns hold a string or an int when they are not
                    // null; any other type throws an InvalidCastException and ends the run.
                    if (location == DBNull.Value || ((string) location).Length == 0)
                        missingEntries.Add("Austragungsort");
                    if (start_date == DBNull.Value)
                        missingEntries.Add("Datum");
                    if (beginTime == DBNull.Value || ((string)beginTime).Length == 0)
                        missingEntries.Add("Beginn");
                    if (using_standes == DBNull.Value || (int)using_standes <= 0)
                        missingEntries.Add("Verwendete Stände");
                    if (rotation_ms == DBNull.Value || (int)rotation_ms <= 0)
                        missingEntries.Add("Durchgangsdauer");

                    if (missingEntries.Count > 0)
                    {
                        string message = $"Fehlende Startplan-Einträge für Wettkampf {conName}: ";
                        message += string.Join(", ", missingEntries);

                        S7ControlObject s7ChkObj = new S7ControlObject
                        {
                            ErrorType = Task.TaskIcon.Error, Message = message, Step = (int)PublicConstants.Configurator.Steps.STARTPLAN, Item = conName
                        };
                        InvokeMessage(s7ChkObj);
                    }

                    // A missing or zero break is reported separately and only as a warning, so it
                    // is filtered by the warnings checkbox.
                    if (durationTime == DBNull.Value || (int)durationTime == 0)
                    {
                        S7ControlObject s7ChkObj = new S7ControlObject
                        {
                            ErrorType = Task.TaskIcon.Warning,
                            Message = $"Keine Pause für Wettkampf {conName} im Startplan angegeben",
                            Step = (int)PublicConstants.Configurator.Steps.STARTPLAN,
                            Item = conName
                        };
                        InvokeMessage(s7ChkObj);
                    }

                    InvokeIncrease(pbSfS3_Startplan, token);
                }

                InvokeIncrease(pbSfTotal, token);
            }

            if (this.cbS4_StarterPlanning.Checked)
            {
                // The allowed double-start gap is a time-of-day setting. Only its hours and
                // minutes are used, so a value of "01:30" gives 90 minutes. A value that DateTime
                // cannot parse throws here and ends the run.
                DateTime doubleStartMaxTime = DateTime.Parse(DBAccess.Settings.GetString(PublicConstants.Settings.Names.DOPPELSTART_TIME, PublicConstants.Settings.DefaultValues.DOPPELSTART_TIME)); 
                int doubleStartMaxMinutes = doubleStartMaxTime.Hour*60 + doubleStartMaxTime.Minute;

                tabStart.Dispose ();
                // Each manual plan request that has not yet been planned gives one error and one
                // bar step.
                tabStart = DB_Start_Plan.GetAllNoticedStarts ();

                foreach (DataRow r in tabStart.Rows)
                {
                    var s7ChkObj = new S7ControlObject
                    {
                        ErrorType = Task.TaskIcon.Error,
                        Message = "Die manuelle Einplanung des Starters " + r["SNr"] + " (" + r["Name"] + ")  für den Wettkampf " + r["code"] + " wurde nicht vorgenommen",
                        Step = (int)PublicConstants.Configurator.Steps.STARTER_PLANNING,
                        Item = r["code"].ToString()
                    };
                    InvokeMessage(s7ChkObj);
                    InvokeIncrease(pbSfS4_StarterPlanning, token);
                }

                InvokeIncrease(pbSfTotal, token);

                tabStart.Dispose ();
                tabStart = DB_Start_Plan.GetAllPlannedPersons();
                {
                    // A PID that appears in more than one row is checked only once; later rows for
                    // it are skipped without a bar step.
                    List<int> iVisitedPIDs = new List<int>();
                    foreach (DataRow memberRow in tabStart.Rows)
                    {
                        int pid = (int)memberRow["PID"];
                        if (iVisitedPIDs.Contains(pid))
                        {
                            continue;
                        }

                        iVisitedPIDs.Add(pid);

                        // The schedule rows are compared in the order they are returned. Each row
                        // is paired only with the row after it, so the check depends on that
                        // order.
                        DataTable schedule = DB_Start_Plan.GetDetailsByPID(pid, Constants.NullValues.NULL_DATE_VALUE);
                        for (int r = 0; r < schedule.Rows.Count; r++)
                        {
                            DataRow startRow = schedule.Rows[r];

                            // The last row has no following start to pair with.
                            if (r == schedule.Rows.Count - 1) continue;

                            string firstStart = startRow["SID"].ToString();
                            string secondStart = schedule.Rows[r + 1]["SID"].ToString();

                            object dayFirstStart = startRow["startdate"];
                            object dayInvert = schedule.Rows[r + 1]["startdate"];
                            // Only pairs on the same, known date are compared; a missing date on
                            // either side skips the pair.
                            if (dayFirstStart == DBNull.Value || dayInvert == DBNull.Value || !dayFirstStart.Equals(dayInvert)) 
                                continue;

                            object timeFirstStart = startRow["starttime"];
                            object timeSecondStart = schedule.Rows[r + 1]["starttime"];
                            if (timeFirstStart == DBNull.Value || timeFirstStart.ToString().Trim().Length == 0 ||
                                timeSecondStart == DBNull.Value || timeSecondStart.ToString().Trim().Length == 0)
                                continue;

                            string strFirstStart = (string)timeFirstStart;
                            // Times are read as two-digit hours and minutes at fixed positions.
                            // For example, "09:30" becomes 9*60+30 = 570 and "10:15" becomes 615,
                            // a gap of 45 minutes. A shorter or differently shaped string throws
                            // here.
                            int iFirstStart =
                                Int32.Parse(strFirstStart.Substring(0, 2)) * 60 +
                                Int32.Parse(strFirstStart.Substring(3, 2));

                            string strSecondStart = (string)timeSecondStart;
                            int iSecondStart =
                                Int32.Parse(strSecondStart.Substring(0, 2)) * 60 +
                                Int32.Parse(strSecondStart.Substring(3, 2));

                            // A gap above the allowed minutes is fine. With the 90-minute example,
                            // the 45-minute gap above is reported as a double start.
                            if (iSecondStart - iFirstStart > doubleStartMaxMinutes)
                                continue;

                            Contest c1 = ContestControl.Get(DBObjects.GetInt(schedule.Rows[r]["CON_ID"]));
                            Contest c2 = ContestControl.Get(DBObjects.GetInt(schedule.Rows[r + 1]["CON_ID"]));
                            // The date is reformatted as day.month.year, and the item is the
                            // second contest's code, so clicking the finding selects that contest.
                            string txt = $"Doppelstart für Starter {memberRow["name"]}: Start {firstStart} am {DateTime.Parse(dayFirstStart.ToString()):dd.MM.yyyy} um {timeFirstStart}, {c1.Code} in {schedule.Rows[r]["location"]} und Start {secondStart} um {timeSecondStart}, {c2.Code} in {schedule.Rows[r + 1]["location"]}";

                            S7ControlObject s7ChkObj = new S7ControlObject
                            {
                                ErrorType = Task.TaskIcon.Error,
                                Message = txt,
                                Step = (int)PublicConstants.Configurator.Steps.STARTER_PLANNING,
                                Item = c2.Code
                            };
                            InvokeMessage(s7ChkObj);
                        }
                        schedule.Dispose();
                        // Steps once for each distinct person, which together with the unplanned
                        // starts matches the maximum set earlier.
                        InvokeIncrease(pbSfS4_StarterPlanning, token);
                    }

                   InvokeIncrease(pbSfTotal, token);
                }
            }

            if (this.cbS5_Entryfees.Checked)
            {
                tabStart.Dispose ();
                // The first fee pass covers each discipline's single and team fees.
                tabStart = DB_Entryfees.GetAllEntryfees ();

                foreach (DataRow r in tabStart.Rows)
                {
                    Discipline d = DisciplineControl.Get(DBObjects.GetInt(r["DIS_ID"]));

                    // Skipped disciplines still step the bar so that it reaches its maximum.
                    if (cbIgnore.Checked && DB_Starter.CountDisciplineStarter(d.DIS_ID) == 0)
                    {
                        InvokeIncrease(pbSfS5_Entryfees, token);
                        continue;
                    }

                    var entryfee_single = r["entryfees_s"];
                    var entryfee_team  = r["entryfees_t"];

                    int entryfee = NONE;
                    // Fees are checked only for disciplines whose class configuration is still
                    // open; closed ones only step the bar.
                    if (!DisciplineControl.GetClassConfig(d.DIS_ID).IsClosed())
                    {
                        // Here a null fee and a zero fee both count as missing. For example,
                        // single 0.0 and team null give SINGLE and then BOTH, and the warning
                        // names both kinds.
                        if (entryfee_single == DBNull.Value || (Double) entryfee_single == 0.0) entryfee = SINGLE;
                        if (entryfee_team == DBNull.Value || (Double) entryfee_team == 0.0)
                            entryfee = entryfee == SINGLE ? BOTH : TEAM;

                        if (entryfee != NONE)
                        {
                            string t = null;
                            switch (entryfee)
                            {
                                case SINGLE:
                                    t = "für Einzelstarts";
                                    break;
                                case TEAM:
                                    t = "für Mannschaftsstarts";
                                    break;
                                case BOTH:
                                    t = "für Einzel- und Mannschaftstarts";
                                    break;
                            }

                            S7ControlObject s7ChkObj = new S7ControlObject
                            {
                                ErrorType = Task.TaskIcon.Warning,
                                Message = $"Für die Disziplin {d.Code} wurde kein Startgeld {t} eingegeben",
                                Step = (int)PublicConstants.Configurator.Steps.ENTRYFEES,
                                Item = d.DIS_ID.ToString()
                            };
                            InvokeMessage(s7ChkObj);
                        }
                    }

                    InvokeIncrease(pbSfS5_Entryfees, token);
                }

                // The first of this step's two total units. Unlike InvokeIncrease, this line does
                // not check for cancellation.
                this.Invoke(new Action(() => { this.pbSfTotal.Value++; }));

                tabStart.Dispose ();
                tabStart = DB_Entryfees.GetAllContestEntryfees ();

                foreach (DataRow r in tabStart.Rows)
                {
                    Contest c = ContestControl.Get(DBObjects.GetInt(r["CON_ID"]));
                    if (!DisciplineControl.GetClassConfig(c.DIS_ID).IsClosed())
                    {
                        // This setting is read again for each contest row and decides how starters
                        // are counted for the ignore test.
                        bool noRenouncement = DBAccess.Settings.GetBoolean("invoicePrintNoRenouncementCalculation", true);
                        if (cbIgnore.Checked && DB_Starter.CountStarterFromSuperContest(c.CON_ID,noRenouncement)==0)
                        {
                            InvokeIncrease(pbSfS5_Entryfees, token);
                            continue;
                        }

                        var entryfee_single = r["sm_single"];
                        var entryfee_team = r["sm_team"];

                        int entryfee = NONE;
                        // Unlike the discipline pass, a null contest fee is not counted as
                        // missing; only a value that parses to zero sets a flag. A value that
                        // cannot be parsed as a Double throws.
                        if (entryfee_single != DBNull.Value && Double.Parse(entryfee_single.ToString()) == 0.0)
                            entryfee = SINGLE;

                        if (entryfee_team != DBNull.Value && Double.Parse(entryfee_team.ToString()) == 0.0)
                            entryfee = entryfee == SINGLE ? BOTH : TEAM;

                        string t = null;
                        if (entryfee == SINGLE)
                        {
                            t = "kein Einzel-Startgeld";
                        }
                        else if (entryfee == TEAM)
                        {
                            t = "kein Mannschafts-Startgeld";
                        }
                        else if (entryfee == BOTH)
                        {
                            t = "weder Einzel- noch Mannschafts-Startgeld";
                        }

                        if (entryfee != NONE)
                        {
                            S7ControlObject s7ChkObj = new S7ControlObject
                            {
                                ErrorType = Task.TaskIcon.Warning,
                                Message = $"Für den Wettkampf {c.Code} wurde {t} eingegeben",
                                Step = (int)PublicConstants.Configurator.Steps.ENTRYFEES,
                                Item = c.Code
                            };
                            InvokeMessage(s7ChkObj);
                        }
                    }

                    InvokeIncrease(pbSfS5_Entryfees, token);
                }

                InvokeIncrease(pbSfTotal, token);
            }

            // The helper-plan step has no checks; it only uses up its total unit.
            if (this.cbS6_HelperPlan.Checked)
            {
                InvokeIncrease(pbSfTotal, token);
            }

            if (this.cbS7_ResultInput.Checked)
            {
                // Loads the starts ordered by contest id, so the findings come out grouped by
                // contest.
                List<Starter2> starts = DB_Starter.GetStartsOrderedByClause (null, true, false, false, true, "ORDER BY s.con_id");

                // This is the increment counted by the 1 in this bar's maximum.
                InvokeIncrease(pbSfS7_ResultInput, token);
                foreach (Starter2 start in starts)
                {
                    // A warning is needed when the start is flagged nzQ and has no reason, unless
                    // its renouncement value equals the current licence type's numeric value.
                    bool isNzQRequired = start.NZQ && string.IsNullOrEmpty(start.NZQ_Reason) && (int)start.Renouncement != (int)LicenceHost.CurrentLicence.LicenceType;
                    if (isNzQRequired)
                    {
                        string message = $"Start {start.SID} ({start.WKPNr} {start.Name}) fehlt ";
                        if (isNzQRequired) message += "eine Begründung (nzQ)";
                        S7ControlObject s7ChkObj = new S7ControlObject
                        {
                            ErrorType = Task.TaskIcon.Warning,
                            Message = message,
                            Step = (int)PublicConstants.Configurator.Steps.RESULT_INPUT,
                            Item = start.Contest.Code
                        };
                        InvokeMessage(s7ChkObj);
                    }

                    InvokeIncrease(pbSfS7_ResultInput, token);
                }
                // Tops the result bar up to its maximum in case the query returned a different
                // number of starts than CS_STARTS counted.
                FinishProgressBar(pbSfS7_ResultInput, token);
                InvokeIncrease(pbSfTotal, token);
            }
            
            // Blocks only the background thread, keeping the finished bars on screen for one
            // second before the panel collapses.
            System.Threading.Thread.Sleep(1000);

            tabStart?.Dispose();

            // Collapses the progress panel so the task list gets the space, and sets the header
            // icon to match.
            InvokeVisible(pProgress, false);

            this.Invoke(new Action(() => { lProgressHeader.Image = Resources.plus_icon; }));

            // The all-clear message is added only when nothing reached the list. Warnings dropped
            // by the unticked warnings box do not count, so with warnings off a run that found
            // only warnings still ends with the all-clear.
            if (pTaskList.TaskList.Count == 0)
            {
                S7ControlObject s7ChkObj =
                    new S7ControlObject
                    {
                        ErrorType = Task.TaskIcon.Ok, 
                        Message = "Keine Probleme gefunden!", 
                        Step = (int)PublicConstants.Configurator.Steps.ALL, 
                        Item = ""
                    };
                InvokeMessage(s7ChkObj);
            }

            // The columns are resized once, after all findings are in, and the reset button gets
            // its normal caption back.
            this.Invoke(new Action(() => { pTaskList.ResizeColumns(); }));
            this.Invoke(new Action(() => { btReset.Text = "&Zurücksetzen"; }));
            InvokeEnabled(btControl, true);
            // On normal completion the source is disposed and cleared here, on the UI thread and only
            // if it still belongs to this check, so a later Reset sees null and clears the list instead of cancelling.
            this.Invoke(new Action(() => { if (cts != null && cts.Token == token) { cts.Dispose(); cts = null; } }));
        }

        /// <summary>
        /// Flips the progress panel and shows a plus icon when it is hidden or a minus icon when it
        /// is shown. The sender must be a Label, because its image is replaced.
        /// </summary>
        private void TogglePanel_Click (object sender, System.EventArgs e)
        {
            Label l = sender as Label;
            this.pProgress.Visible = !this.pProgress.Visible;
            l.Image = !pProgress.Visible ? Resources.plus_icon : Resources.minus_icon;
        }

        /// <summary>
        /// Covers each step bar except the helper-plan bar, plus the total. The constructor calls
        /// it on the UI thread and CheckChampionShip calls it from the background thread, and
        /// InvokeTextVisible handles both.
        /// </summary>
        private void ShowProgressBarFont(bool visible)
        {
            InvokeTextVisible(pbSfS0_Common, visible);
            InvokeTextVisible(pbSfS1_Rules, visible);
            InvokeTextVisible(pbSfS2_StarterInput, visible);
            InvokeTextVisible(pbSfS3_Startplan, visible);
            InvokeTextVisible(pbSfS4_StarterPlanning, visible);
            InvokeTextVisible(pbSfS5_Entryfees, visible);
            InvokeTextVisible(pbSfS7_ResultInput, visible);
            InvokeTextVisible(pbSfTotal, visible);
        }

        /// <summary>
        /// Steps the bar until its value reaches its maximum. Each step is a cancellation point,
        /// and a bar already at or above its maximum is left as it is.
        /// </summary>
        private void FinishProgressBar(ProgressBarAdv pb, CancellationToken token)
        {
            while (pb.Value < pb.Maximum)
                InvokeIncrease(pb, token);
        }

        /// <summary>
        /// Each helper below uses Invoke, which waits until the UI thread has applied the change.
        /// Later reads, such as FinishProgressBar's loop test, therefore see the new value.
        /// </summary>
        private void InvokeMaximum(ProgressBarAdv bp, int value)
        {
            Invoke(new MethodInvoker (delegate { bp.Maximum = value; }));
        }

        private void InvokeValue(ProgressBarAdv bp, int value)
        {
            Invoke(new MethodInvoker(delegate { bp.Value = value; }));
        }

        /// <summary>
        /// Throws once cancellation is requested, which is how a Reset or a cancel exit stops the
        /// background check at its next progress step. The debugger attribute makes stepping skip
        /// over this helper.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InvokeIncrease(ProgressBarAdv bp, CancellationToken token)
        {
            if (token.IsCancellationRequested)
                token.ThrowIfCancellationRequested();
            Invoke(new MethodInvoker(delegate { bp.Value++; }));
        }
        private void InvokeEnabled(Control c, bool enable)
        {
            Invoke(new MethodInvoker(delegate { c.Enabled = enable; }));
        }

        /// <summary>
        /// Sets the property directly when already on the control's thread, as during construction,
        /// and marshals it through Invoke otherwise.
        /// </summary>
        private void InvokeTextVisible(ProgressBarAdv pb, bool visible)
        {
            if (pb.InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { pb.TextVisible = visible; }));
            }
            else
                pb.TextVisible = visible;
        }

        private void InvokeVisible(Panel p, bool visible)
        {
            Invoke(new MethodInvoker(delegate { p.Visible = visible; }));
        }

        /// <summary>
        /// Has two roles. While a check is registered in cts it cancels that check, disposes and
        /// clears the source, reports the cancellation and unlocks the controls; the results shown
        /// so far stay in place. Otherwise it zeroes the bars, clears the task list and unlocks the
        /// options. Control_Click also calls it before each run.
        /// </summary>
        private void Reset_Click(object sender, System.EventArgs e)
        {
            this.SuspendLayout();
            if (cts != null)
            {
                cts.Cancel();
                cts.Dispose();
                cts = null;
                // The info box appears before the background run stops, because the run notices
                // the cancel only at its next InvokeIncrease.
                ModuleContext.Instance.MessageBoxes.ShowInfo("Überprüfung abgebrochen.");
                InvokeEnabled(btControl, true);
                InvokeEnabled(cbWarnings, true);
                InvokeEnabled(cbIgnore, true);

            }
            else
            {
                // Unlocks the option checkboxes, disables the exports again and reopens the
                // progress panel if a finished check had collapsed it.
                EnableControls(true);
                pbSfTotal.Value = 0;
                pbSfS0_Common.Value = 0;
                pbSfS1_Rules.Value = 0;
                pbSfS2_StarterInput.Value = 0;
                pbSfS3_Startplan.Value = 0;
                pbSfS4_StarterPlanning.Value = 0;
                pbSfS5_Entryfees.Value = 0;
                pbSfS7_ResultInput.Value = 0;
                pTaskList.Clear();
            }

            // The caption is restored on both paths, because a cancelled run never reaches its own
            // restore.
            btReset.Text = "&Zurücksetzen";
            this.ResumeLayout();
            this.PerformLayout();
            if (pProgress.Visible)
            {
                pProgress.PerformLayout();
            }
        }

        /// <summary>
        /// The export buttons always take the opposite state of the option checkboxes, so exports
        /// are possible only while a check is running or its results are shown. The progress panel
        /// is reopened if it is hidden, using the header label as sender so that its icon is
        /// updated too.
        /// </summary>
        private void EnableControls(bool enable)
        {
            InvokeEnabled(cbWarnings, enable);
            InvokeEnabled(cbIgnore, enable);
            if (!this.pProgress.Visible) 
                TogglePanel_Click(lProgressHeader, null);
            InvokeEnabled(btExportToClipboard, !enable);
            InvokeEnabled(btExportToExcel , !enable);
        }

        /// <summary>
        /// Steps defined in the enum switch the configurator to that step. A non-empty item is
        /// first made the selected item, so the step opens on the discipline or contest concerned.
        /// The print pseudo-step opens the print preferences dialog and waits until it is closed.
        /// </summary>
        private void NatigateTo (S7ControlObject s7ChkObj)
        {
            if (Enum.IsDefined(typeof(PublicConstants.Configurator.Steps), s7ChkObj.Step))
            {
                if (!string.IsNullOrEmpty(s7ChkObj.Item))
                {
                    // The item string is tried as a discipline first and then as a contest.
                    // Discipline findings store a DIS_ID string and contest findings store a
                    // contest code. An item that matches neither leaves the selection unchanged.
                    object selected = (DisciplineControl.Get(s7ChkObj.Item) ?? (object) ContestControl.Get(s7ChkObj.Item));
                    if (selected != null)
                    {
                        ChampionshipControl.Configurator.SelectedItem = selected;
                    }
                }

                ChampionshipControl.Configurator.SetCurrentStepByIndex((PublicConstants.Configurator.Steps)s7ChkObj.Step);
            }
            else if (s7ChkObj.Step == PRINT_SETTINGS)
            {
                // The dialog is shown modally, focused on the discipline when an item is given,
                // and disposed once it closes.
                PrintPreferences onPrint = new PrintPreferences();
                if (s7ChkObj.Item != null)
                {
                    onPrint.ShowDiscipline(s7ChkObj.Item);
                }
                onPrint.ShowDialog();
                onPrint.Dispose();
            }
        }

        /// <summary>
        /// Tasks whose Tag is not an S7ControlObject are ignored.
        /// </summary>
        private void TaskPanel_TaskClicked (object sender, Task task)
        {
            object tag = task.Tag as S7ControlObject;
            if (tag != null)
            {
                S7ControlObject s = (S7ControlObject) tag;
                NatigateTo(s);
            }
        }

        /// <summary>
        /// Turns a finding into a task and adds it to the list on the UI thread. It is called from
        /// the background check, so the add goes through Invoke.
        /// </summary>
        private void InvokeMessage(S7ControlObject s7ChkObj)
        {
            // Warnings are dropped here when the warnings box is unticked; errors and Ok messages
            // always pass.
            if (s7ChkObj.ErrorType == Task.TaskIcon.Warning && cbWarnings.Checked == false) return;

            // The category is the translated step name, except for the print pseudo-step, which is
            // not a Steps member and gets fixed text instead. The finding itself is kept in Tag
            // for navigation.
            Task t = new Task
            {
                Icon = s7ChkObj.ErrorType, 
                Category = s7ChkObj.Step == PRINT_SETTINGS ? "Druckeinstellungen" : PublicConstants.Configurator.Translate((PublicConstants.Configurator.Steps) s7ChkObj.Step), 
                Notice = s7ChkObj.Message, 
                Tag = s7ChkObj
            };

            this.Invoke(new Action(() => { pTaskList.Add(t); }));
        }
        /// <summary>
        /// Both exports work on whatever the task list currently holds.
        /// </summary>
        private void ExportToExcel_Click(object sender, EventArgs e)
        {
            this.pTaskList.ExportToExcel ();
        }

        private void ExportToClipboard_Click(object sender, EventArgs e)
        {
            this.pTaskList.ExportToClipboard ();
        }
    }
}
