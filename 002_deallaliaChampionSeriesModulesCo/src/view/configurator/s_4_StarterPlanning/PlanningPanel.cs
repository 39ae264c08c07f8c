/*
 * Shows and edits the start plan of one contest, or of its second run, in a grid bound to a
 * DataTable filled from a SQLite adapter. Init loads the rows and sets the header, the
 * related-contest tooltip, the starter count and the warning labels. Sorting, pinning and grid
 * edits change only the in-memory table and show the unsaved-data label, which Save clears after
 * writing the table through DB_Start_Plan. Inserting or deleting a placeholder, break or day
 * switch saves first, writes the extra row to the database, refills the grid from the adapter and
 * saves again. CheckDpDiff compares a starter's planned times across contests against a minute
 * threshold that CSProperties notifications keep current. Init has to succeed before any action
 * that reads contestStartplan or daInit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.ComponentModel;
using System.Linq;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.settings;
using de.allalia.Framework.Database;
using de.allalia.Framework.Components.Forms;
using de.allalia.Libraries.IO.err;
using DataGrid = System.Windows.Forms.DataGrid;
using DBObjects = de.allalia.Framework.Database.DBObjects;
using de.allalia.ChampionSeries.Modules.Configurator.controls;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_4_StarterPlanning
{
  public class PlanningPanel : UserControl, IPlanningPanel, IPropertyListener
  {
    /// <summary>
    /// Lists the related contests on lAssignedContestsInfo; Init clears it each time, so a previous
    /// contest's list does not carry over.
    /// </summary>
    private readonly System.Windows.Forms.ToolTip toolTipInfo = new System.Windows.Forms.ToolTip();
    /// <summary>
    /// Holds the fixed tips of the four buttons; Dispose removes and disposes it.
    /// </summary>
    private readonly System.Windows.Forms.ToolTip toolTipCommon = new System.Windows.Forms.ToolTip();
    /// <summary>
    /// Time string taken as the double-start threshold; CheckDpDiff turns its hours and minutes
    /// into minutes. It is read from the settings and replaced through PropertyChanged.
    /// </summary>
    private string doppelstart_diff;
    /// <summary>
    /// When false, CheckDpDiff returns at once; it is loaded from the settings and updated by
    /// PropertyChanged.
    /// </summary>
    private bool auto_check_dp;
    /// <summary>
    /// Adapter that Init and every insert or delete use to refill the grid; while it is null, Save
    /// does nothing.
    /// </summary>
    private SQLiteDataAdapter daInit;
    /// <summary>
    /// Selects the second-run variant of each DB_Start_Plan and DB_Startplan call made by this
    /// panel.
    /// </summary>
    private bool handleSecondRun;
    /// <summary>
    /// Image index for btPinAll and the Tag it starts with; PinAll_Click pins every row when the
    /// Tag is 1.
    /// </summary>
    private readonly int pin_all_initial_state = 1;
    /// <summary>
    /// When true, LoadPinAll flips btPinAll's Tag after each use so the button alternates between
    /// pinning and unpinning; when false the first Tag stays.
    /// </summary>
    private readonly bool pin_all_toogle_mode = false;
    private ContestStartplan contestStartplan;

    private readonly System.ComponentModel.Container components;
    private System.Windows.Forms.Panel pMain;
    private de.allalia.Libraries.Components.Gradient.GradientPanel pHeader;
    private de.allalia.Libraries.Components.Gradient.GradientLabel lManualPlanning;
    private de.allalia.Libraries.Components.Gradient.GradientLabel lUnsavedData;
    private de.allalia.Libraries.Components.Gradient.GradientPanel pOptions;
    private System.Windows.Forms.Label lContestInfo;
    private System.Windows.Forms.Label lAssignedContestsInfo;
    private System.Windows.Forms.Button btSearch;
    private de.allalia.Libraries.Components.Textbox.DigitTextBox dtbResultStartNr;
    private System.Windows.Forms.TextBox tbSurName;
    private System.Windows.Forms.RadioButton rbName;
    private System.Windows.Forms.RadioButton rbStartNr;
    private System.Windows.Forms.MenuStrip msOptionMenu;
    private System.Windows.Forms.ToolStripMenuItem tsMenuActions;
    private System.Windows.Forms.ToolStripMenuItem msBreakInsert;
    private System.Windows.Forms.ToolStripMenuItem msBreakDelete;
    private System.Windows.Forms.ToolStripSeparator msDiv;
    private System.Windows.Forms.ToolStripMenuItem msDayswitchInsert;
    private System.Windows.Forms.ToolStripMenuItem msDayswitchDelete;
    private System.Windows.Forms.ToolStripSeparator msDiv2;
    private System.Windows.Forms.ToolStripMenuItem msSort;
    private System.Windows.Forms.ToolStripMenuItem msManualPlanning;
    private System.Windows.Forms.ToolStripMenuItem msSetRun;
    private System.Windows.Forms.ToolStripMenuItem msSwitchRun;
    private System.Windows.Forms.Button btDeleteDummy;
    private System.Windows.Forms.Button btUnpinAll;
    private System.Windows.Forms.Button btPinAll;
    private System.Windows.Forms.Button btAddDummy;
    private System.Windows.Forms.MenuStrip miniToolStrip;
    private System.Windows.Forms.Panel pDatagrid;
    private PlanningDataGrid dgPlanning;
    private System.Windows.Forms.Label lDiv1;
    private System.Windows.Forms.Label lMenuBackground;
    private System.Windows.Forms.Label lDiv2;

    /// <summary>
    /// The setter always throws, so the adapter can only come in through Init.
    /// </summary>
    public SQLiteDataAdapter DataSource { get => this.daInit; set => throw new ApplicationException("Use Init-method to set this property dynamically."); }

    public bool HandlesSecondRun { get => this.handleSecondRun; set => throw new ApplicationException("Use Init-method to set this property dynamically."); }

    /// <summary>
    /// Gives the grid its own table, links the grid back to this panel, binds it and adds the table
    /// style that SelectTeam later reads as style 0. It then applies the shared colours, sets the
    /// pin icons, reads the double-start settings and registers for property changes.
    /// </summary>
    public PlanningPanel()
    {
      this.InitializeComponent();
      this.dgPlanning.DataTable = new DataTable() { TableName = "Planning" };
      this.dgPlanning.PlanningPanel = this;
      this.dgPlanning.DataSource = (object) this.dgPlanning.DataTable;
      PlanningTableStyle planningTableStyle = new PlanningTableStyle(this.dgPlanning);
      this.dgPlanning.TableStyles.Add((DataGridTableStyle) planningTableStyle);

      // Set the style of the panel
      this.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
      this.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
      this.pHeader.GradientColorOne = ModuleContext.Instance.ColorControl.BackColor;
      this.pHeader.GradientColorTwo = ModuleContext.Instance.ColorControl.DesktopColor;
      this.pOptions.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
      this.pOptions.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
      this.lManualPlanning.GradientColorOne = ModuleContext.Instance.ColorControl.ErrorMarkup;
      this.lManualPlanning.GradientColorTwo = ModuleContext.Instance.ColorControl.DesktopColor;
      this.lManualPlanning.GradientColorActive = ModuleContext.Instance.ColorControl.ErrorMarkup;
      this.lUnsavedData.GradientColorOne = ModuleContext.Instance.ColorControl.ErrorMarkup;
      this.lUnsavedData.GradientColorTwo = ModuleContext.Instance.ColorControl.DesktopColor;
      this.lUnsavedData.GradientColorActive = ModuleContext.Instance.ColorControl.ErrorMarkup;
      this.btSearch.BackColor = ModuleContext.Instance.ColorControl.BackColor;
      // The designer leaves btPinAll's Tag empty, so this call stores 1 and the first click pins
      // all rows.
      this.LoadPinAll(this.pin_all_initial_state);
      this.btUnpinAll.Image = PinIcons.ImageList.Images[0];
      this.auto_check_dp = db.DBAccess.Settings.GetBoolean(PublicConstants.Settings.Names.DOPPELSTART_AUTO_CHECK, PublicConstants.Settings.DefaultValues.DOPPELSTART_AUTO_CHECK);
      this.doppelstart_diff = db.DBAccess.Settings.GetString(PublicConstants.Settings.Names.DOPPELSTART_TIME, PublicConstants.Settings.DefaultValues.DOPPELSTART_TIME);
      // Dispose removes this registration again.
      CSProperties.AddListener((IPropertyListener) this);
      this.toolTipCommon.SetToolTip((Control) this.btAddDummy, "Platzhalter hinzufügen");
      this.toolTipCommon.SetToolTip((Control) this.btDeleteDummy, "Platzhalter entfernen");
      this.toolTipCommon.SetToolTip((Control) this.btPinAll, "Alles festpinnen");
      this.toolTipCommon.SetToolTip((Control) this.btUnpinAll, "Alles entpinnen");

      // pMain scrolls automatically, so a 1x1 button placed beyond its edge widens the scroll
      // range; with the designer size 1239x437 it sits at (1439, 437).
      Button button = new Button()
      {
        Text = "Scrolled Button",
        Size = new Size(1, 1),
        Location = new System.Drawing.Point(this.pMain.Size.Width + 200, this.pMain.Size.Height)
      };
      this.pMain.Controls.Add(button);
    }

    /// <summary>
    /// The listener is removed on both dispose paths, not only when disposing is true.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      CSProperties.RemoveListener((IPropertyListener)this);

      if (disposing)
      {
        if (components != null)
          components.Dispose();
        this.toolTipCommon.RemoveAll();
        this.toolTipCommon.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Builds and lays out the child controls; the constructor later overrides several of the
    /// colours and the grid's DataTable and PlanningPanel set here.
    /// </summary>
    private void InitializeComponent()
    {
      this.pMain = new System.Windows.Forms.Panel();
      this.pDatagrid = new System.Windows.Forms.Panel();
      this.dgPlanning = new PlanningDataGrid();
      this.pHeader = new de.allalia.Libraries.Components.Gradient.GradientPanel();
      this.lManualPlanning = new de.allalia.Libraries.Components.Gradient.GradientLabel();
      this.lUnsavedData = new de.allalia.Libraries.Components.Gradient.GradientLabel();
      this.pOptions = new de.allalia.Libraries.Components.Gradient.GradientPanel();
      this.lDiv2 = new System.Windows.Forms.Label();
      this.lDiv1 = new System.Windows.Forms.Label();
      this.btSearch = new System.Windows.Forms.Button();
      this.lContestInfo = new System.Windows.Forms.Label();
      this.tbSurName = new System.Windows.Forms.TextBox();
      this.dtbResultStartNr = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
      this.lAssignedContestsInfo = new System.Windows.Forms.Label();
      this.rbStartNr = new System.Windows.Forms.RadioButton();
      this.rbName = new System.Windows.Forms.RadioButton();
      this.msOptionMenu = new System.Windows.Forms.MenuStrip();
      this.tsMenuActions = new System.Windows.Forms.ToolStripMenuItem();
      this.msBreakInsert = new System.Windows.Forms.ToolStripMenuItem();
      this.msBreakDelete = new System.Windows.Forms.ToolStripMenuItem();
      this.msDiv = new System.Windows.Forms.ToolStripSeparator();
      this.msDayswitchInsert = new System.Windows.Forms.ToolStripMenuItem();
      this.msDayswitchDelete = new System.Windows.Forms.ToolStripMenuItem();
      this.msDiv2 = new System.Windows.Forms.ToolStripSeparator();
      this.msSort = new System.Windows.Forms.ToolStripMenuItem();
      this.msManualPlanning = new System.Windows.Forms.ToolStripMenuItem();
      this.msSetRun = new System.Windows.Forms.ToolStripMenuItem();
      this.msSwitchRun = new System.Windows.Forms.ToolStripMenuItem();
      this.btDeleteDummy = new System.Windows.Forms.Button();
      this.btUnpinAll = new System.Windows.Forms.Button();
      this.btPinAll = new System.Windows.Forms.Button();
      this.btAddDummy = new System.Windows.Forms.Button();
      this.lMenuBackground = new System.Windows.Forms.Label();
      this.miniToolStrip = new System.Windows.Forms.MenuStrip();
      this.pMain.SuspendLayout();
      this.pDatagrid.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgPlanning)).BeginInit();
      this.pOptions.SuspendLayout();
      this.msOptionMenu.SuspendLayout();
      this.SuspendLayout();
      // 
      // pMain
      // 
      this.pMain.AutoScroll = true;
      this.pMain.Controls.Add(this.pDatagrid);
      this.pMain.Controls.Add(this.pHeader);
      this.pMain.Controls.Add(this.lManualPlanning);
      this.pMain.Controls.Add(this.lUnsavedData);
      this.pMain.Controls.Add(this.pOptions);
      this.pMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pMain.Location = new System.Drawing.Point(0, 0);
      this.pMain.Name = "pMain";
      this.pMain.Size = new System.Drawing.Size(1239, 437);
      this.pMain.TabIndex = 0;
      // 
      // pDatagrid
      // 
      this.pDatagrid.BackColor = System.Drawing.Color.White;
      this.pDatagrid.Controls.Add(this.dgPlanning);
      this.pDatagrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pDatagrid.Location = new System.Drawing.Point(0, 23);
      this.pDatagrid.Name = "pDatagrid";
      this.pDatagrid.Size = new System.Drawing.Size(1239, 324);
      this.pDatagrid.TabIndex = 19;
      // 
      // dgPlanning
      // 
      this.dgPlanning.BackgroundColor = System.Drawing.Color.White;
      this.dgPlanning.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.dgPlanning.CaptionVisible = false;
      this.dgPlanning.Contest = null;
      this.dgPlanning.DataMember = "";
      this.dgPlanning.DataTable = null;
      this.dgPlanning.Dock = System.Windows.Forms.DockStyle.Left;
      this.dgPlanning.DragMode = false;
      this.dgPlanning.HeaderForeColor = System.Drawing.SystemColors.ControlText;
      this.dgPlanning.Location = new System.Drawing.Point(0, 0);
      this.dgPlanning.Name = "dgPlanning";
      this.dgPlanning.PlanningPanel = null;
      this.dgPlanning.ReadOnly = true;
      this.dgPlanning.RowHeaderWidth = 20;
      this.dgPlanning.RowMovingEnabled = true;
      this.dgPlanning.SelectedTeamID = -1;
      this.dgPlanning.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
      this.dgPlanning.Size = new System.Drawing.Size(1236, 324);
      this.dgPlanning.TabIndex = 0;
      this.dgPlanning.CurrentCellChanged += new System.EventHandler(this.Overview_CurrentCellChanged);
      this.dgPlanning.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Overview_KeyUp);
      this.dgPlanning.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Overview_MouseUp);
      this.dgPlanning.UnsavedData += new PlanningDataGrid.UnsavedDataEvent(this.DgPlanning_UnsavedData);
      // 
      // pHeader
      // 
      this.pHeader.Dock = System.Windows.Forms.DockStyle.Top;
      this.pHeader.GradientColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
      this.pHeader.GradientColorTwo = System.Drawing.Color.White;
      this.pHeader.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
      this.pHeader.Location = new System.Drawing.Point(0, 0);
      this.pHeader.Name = "pHeader";
      this.pHeader.Size = new System.Drawing.Size(1239, 23);
      this.pHeader.TabIndex = 0;
      // 
      // lManualPlanning
      // 
      this.lManualPlanning.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
      this.lManualPlanning.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.lManualPlanning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
      this.lManualPlanning.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
      this.lManualPlanning.GradientColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
      this.lManualPlanning.GradientColorTwo = System.Drawing.Color.White;
      this.lManualPlanning.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.lManualPlanning.Location = new System.Drawing.Point(0, 347);
      this.lManualPlanning.Name = "lManualPlanning";
      this.lManualPlanning.Size = new System.Drawing.Size(1239, 30);
      this.lManualPlanning.TabIndex = 1;
      this.lManualPlanning.Text = "In diesem Wettkampf sind noch Starter zur Einplanung vorgemerkt!";
      this.lManualPlanning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.lManualPlanning.Click += new System.EventHandler(this.ManualPlanningLabel_Click);
      // 
      // lUnsavedData
      // 
      this.lUnsavedData.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
      this.lUnsavedData.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.lUnsavedData.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
      this.lUnsavedData.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
      this.lUnsavedData.GradientColorOne = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
      this.lUnsavedData.GradientColorTwo = System.Drawing.Color.White;
      this.lUnsavedData.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.lUnsavedData.Location = new System.Drawing.Point(0, 347);
      this.lUnsavedData.Name = "lUnsavedData";
      this.lUnsavedData.Size = new System.Drawing.Size(1239, 30);
      this.lUnsavedData.TabIndex = 1;
      this.lUnsavedData.Text = "Die Ansicht enthält ungespeicherte Daten!";
      this.lUnsavedData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.lUnsavedData.Click += new System.EventHandler(this.UnsavedDataLabel_Click);
      // 
      // pOptions
      // 
      this.pOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pOptions.Controls.Add(this.lDiv2);
      this.pOptions.Controls.Add(this.lDiv1);
      this.pOptions.Controls.Add(this.btSearch);
      this.pOptions.Controls.Add(this.lContestInfo);
      this.pOptions.Controls.Add(this.tbSurName);
      this.pOptions.Controls.Add(this.dtbResultStartNr);
      this.pOptions.Controls.Add(this.lAssignedContestsInfo);
      this.pOptions.Controls.Add(this.rbStartNr);
      this.pOptions.Controls.Add(this.rbName);
      this.pOptions.Controls.Add(this.msOptionMenu);
      this.pOptions.Controls.Add(this.btDeleteDummy);
      this.pOptions.Controls.Add(this.btUnpinAll);
      this.pOptions.Controls.Add(this.btPinAll);
      this.pOptions.Controls.Add(this.btAddDummy);
      this.pOptions.Controls.Add(this.lMenuBackground);
      this.pOptions.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
      this.pOptions.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
      this.pOptions.Location = new System.Drawing.Point(0, 377);
      this.pOptions.Name = "pOptions";
      this.pOptions.Size = new System.Drawing.Size(1239, 60);
      this.pOptions.TabIndex = 2;
      // 
      // lDiv2
      // 
      this.lDiv2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lDiv2.Location = new System.Drawing.Point(846, 14);
      this.lDiv2.Name = "lDiv2";
      this.lDiv2.Size = new System.Drawing.Size(2, 29);
      this.lDiv2.TabIndex = 12;
      // 
      // lDiv1
      // 
      this.lDiv1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lDiv1.Location = new System.Drawing.Point(306, 14);
      this.lDiv1.Name = "lDiv1";
      this.lDiv1.Size = new System.Drawing.Size(2, 29);
      this.lDiv1.TabIndex = 6;
      // 
      // btSearch
      // 
      this.btSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
      this.btSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btSearch.ForeColor = System.Drawing.Color.Black;
      this.btSearch.Location = new System.Drawing.Point(749, 16);
      this.btSearch.Name = "btSearch";
      this.btSearch.Size = new System.Drawing.Size(78, 26);
      this.btSearch.TabIndex = 11;
      this.btSearch.Text = "S&uchen";
      this.btSearch.UseVisualStyleBackColor = false;
      this.btSearch.Click += new System.EventHandler(this.Search_Click);
      // 
      // lContestInfo
      // 
      this.lContestInfo.BackColor = System.Drawing.Color.Transparent;
      this.lContestInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
      this.lContestInfo.Location = new System.Drawing.Point(899, 14);
      this.lContestInfo.Name = "lContestInfo";
      this.lContestInfo.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
      this.lContestInfo.Size = new System.Drawing.Size(350, 29);
      this.lContestInfo.TabIndex = 14;
      this.lContestInfo.Text = "Starter";
      this.lContestInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbSurName
      // 
      this.tbSurName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
      this.tbSurName.Location = new System.Drawing.Point(536, 17);
      this.tbSurName.Name = "tbSurName";
      this.tbSurName.Size = new System.Drawing.Size(202, 22);
      this.tbSurName.TabIndex = 9;
      this.tbSurName.Visible = false;
      this.tbSurName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SurName_KeyUp);
      // 
      // dtbResultStartNr
      // 
      this.dtbResultStartNr.Digit = 0;
      this.dtbResultStartNr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
      this.dtbResultStartNr.Location = new System.Drawing.Point(536, 17);
      this.dtbResultStartNr.MaxLength = 7;
      this.dtbResultStartNr.Name = "dtbResultStartNr";
      this.dtbResultStartNr.Size = new System.Drawing.Size(118, 22);
      this.dtbResultStartNr.TabIndex = 10;
      this.dtbResultStartNr.Text = "0";
      this.dtbResultStartNr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.dtbResultStartNr.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ResultStartNr_KeyUp);
      // 
      // lAssignedContestsInfo
      // 
      this.lAssignedContestsInfo.BackColor = System.Drawing.Color.Transparent;
      this.lAssignedContestsInfo.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.BS_info;
      this.lAssignedContestsInfo.Location = new System.Drawing.Point(863, 14);
      this.lAssignedContestsInfo.Name = "lInfo";
      this.lAssignedContestsInfo.Size = new System.Drawing.Size(30, 29);
      this.lAssignedContestsInfo.TabIndex = 13;
      // 
      // rbStartNr
      // 
      this.rbStartNr.BackColor = System.Drawing.Color.Transparent;
      this.rbStartNr.Checked = true;
      this.rbStartNr.Location = new System.Drawing.Point(454, 16);
      this.rbStartNr.Name = "rbStartNr";
      this.rbStartNr.Size = new System.Drawing.Size(80, 24);
      this.rbStartNr.TabIndex = 8;
      this.rbStartNr.TabStop = true;
      this.rbStartNr.Text = "Start-Nr:";
      this.rbStartNr.UseVisualStyleBackColor = false;
      this.rbStartNr.CheckedChanged += new System.EventHandler(this.StartNr_CheckedChanged);
      // 
      // rbName
      // 
      this.rbName.BackColor = System.Drawing.Color.Transparent;
      this.rbName.Location = new System.Drawing.Point(321, 16);
      this.rbName.Name = "rbName";
      this.rbName.Size = new System.Drawing.Size(131, 24);
      this.rbName.TabIndex = 7;
      this.rbName.Text = "Name, Vorname:";
      this.rbName.UseVisualStyleBackColor = false;
      this.rbName.CheckedChanged += new System.EventHandler(this.StartNr_CheckedChanged);
      // 
      // msOptionMenu
      // 
      this.msOptionMenu.AutoSize = false;
      this.msOptionMenu.BackColor = System.Drawing.Color.White;
      this.msOptionMenu.Dock = System.Windows.Forms.DockStyle.None;
      this.msOptionMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
      this.msOptionMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenuActions});
      this.msOptionMenu.Location = new System.Drawing.Point(189, 15);
      this.msOptionMenu.Name = "msOptionMenu";
      this.msOptionMenu.Size = new System.Drawing.Size(100, 27);
      this.msOptionMenu.TabIndex = 5;
      this.msOptionMenu.Text = "OptionMenu";
      // 
      // tsMenuActions
      // 
      this.tsMenuActions.BackColor = System.Drawing.Color.White;
      this.tsMenuActions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.msBreakInsert,
            this.msBreakDelete,
            this.msDiv,
            this.msDayswitchInsert,
            this.msDayswitchDelete,
            this.msDiv2,
            this.msSort,
            this.msManualPlanning,
            this.msSetRun,
            this.msSwitchRun});
      this.tsMenuActions.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.BS_list;
      this.tsMenuActions.Name = "tsMenuActions";
      this.tsMenuActions.Size = new System.Drawing.Size(90, 23);
      this.tsMenuActions.Text = " &Aktionen";
      // 
      // msBreakInsert
      // 
      this.msBreakInsert.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.BS_pause;
      this.msBreakInsert.Name = "msBreakInsert";
      this.msBreakInsert.Size = new System.Drawing.Size(301, 26);
      this.msBreakInsert.Text = "&Pause einfügen";
      this.msBreakInsert.Click += new System.EventHandler(this.BreakInsert_Click);
      // 
      // msBreakDelete
      // 
      this.msBreakDelete.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.BS_delete;
      this.msBreakDelete.Name = "msBreakDelete";
      this.msBreakDelete.Size = new System.Drawing.Size(301, 26);
      this.msBreakDelete.Text = "Pause &löschen";
      this.msBreakDelete.Click += new System.EventHandler(this.BreakDelete_Click);
      // 
      // msDiv
      // 
      this.msDiv.Name = "msDiv";
      this.msDiv.Size = new System.Drawing.Size(298, 6);
      // 
      // msDayswitchInsert
      // 
      this.msDayswitchInsert.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.BS_skip;
      this.msDayswitchInsert.Name = "msDayswitchInsert";
      this.msDayswitchInsert.Size = new System.Drawing.Size(301, 26);
      this.msDayswitchInsert.Text = "&Tagesumbruch einfügen";
      this.msDayswitchInsert.Click += new System.EventHandler(this.DaySwitchInsert_Click);
      // 
      // msDayswitchDelete
      // 
      this.msDayswitchDelete.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.BS_delete;
      this.msDayswitchDelete.Name = "msDayswitchDelete";
      this.msDayswitchDelete.Size = new System.Drawing.Size(301, 26);
      this.msDayswitchDelete.Text = "Ta&gesumbruch löschen";
      this.msDayswitchDelete.Click += new System.EventHandler(this.DayswitchDelete_Click);
      // 
      // msDiv2
      // 
      this.msDiv2.Name = "msDiv2";
      this.msDiv2.Size = new System.Drawing.Size(298, 6);
      // 
      // msSort
      // 
      this.msSort.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.BS_sort;
      this.msSort.Name = "msSort";
      this.msSort.Size = new System.Drawing.Size(301, 26);
      this.msSort.Text = "&Sortierung";
      this.msSort.Click += new System.EventHandler(this.Sort_Click);
      // 
      // msManualPlanning
      // 
      this.msManualPlanning.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.BS_person_fill;
      this.msManualPlanning.Name = "msManualPlanning";
      this.msManualPlanning.Size = new System.Drawing.Size(301, 26);
      this.msManualPlanning.Text = "&Manuelle Einplanung";
      this.msManualPlanning.Click += new System.EventHandler(this.ManualPlanning_Click);
      // 
      // msSetRun
      // 
      this.msSetRun.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.BS_list2;
      this.msSetRun.Name = "msSetRun";
      this.msSetRun.Size = new System.Drawing.Size(301, 26);
      this.msSetRun.Text = "&Durchgang festlegen";
      this.msSetRun.Click += new System.EventHandler(this.SetRun_Click);
      // 
      // msSwitchRun
      // 
      this.msSwitchRun.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.BS_repeat;
      this.msSwitchRun.Name = "msSwitchRun";
      this.msSwitchRun.Size = new System.Drawing.Size(301, 26);
      this.msSwitchRun.Text = "Per Doppelklick markierte Starter &tauschen";
      this.msSwitchRun.Click += new System.EventHandler(this.SwitchRun_Click);
      // 
      // btDeleteDummy
      // 
      this.btDeleteDummy.BackgroundImage = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.BS_arrow_out;
      this.btDeleteDummy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.btDeleteDummy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btDeleteDummy.Location = new System.Drawing.Point(138, 14);
      this.btDeleteDummy.Name = "btDeleteDummy";
      this.btDeleteDummy.Size = new System.Drawing.Size(38, 29);
      this.btDeleteDummy.TabIndex = 3;
      this.btDeleteDummy.Click += new System.EventHandler(this.DeleteDummy_Click);
      this.btDeleteDummy.EnabledChanged += new System.EventHandler(this.DeleteDummy_EnabledChanged);
      // 
      // btUnpinAll
      // 
      this.btUnpinAll.BackColor = System.Drawing.Color.White;
      this.btUnpinAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btUnpinAll.Location = new System.Drawing.Point(50, 14);
      this.btUnpinAll.Name = "btUnpinAll";
      this.btUnpinAll.Size = new System.Drawing.Size(38, 29);
      this.btUnpinAll.TabIndex = 1;
      this.btUnpinAll.Tag = "";
      this.btUnpinAll.UseVisualStyleBackColor = false;
      this.btUnpinAll.Click += new System.EventHandler(this.UnpinAll_Click);
      // 
      // btPinAll
      // 
      this.btPinAll.BackColor = System.Drawing.Color.White;
      this.btPinAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btPinAll.Location = new System.Drawing.Point(6, 14);
      this.btPinAll.Name = "btPinAll";
      this.btPinAll.Size = new System.Drawing.Size(38, 29);
      this.btPinAll.TabIndex = 0;
      this.btPinAll.Tag = "";
      this.btPinAll.UseVisualStyleBackColor = false;
      this.btPinAll.Click += new System.EventHandler(this.PinAll_Click);
      // 
      // btAddDummy
      // 
      this.btAddDummy.BackgroundImage = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.BS_arrow_in;
      this.btAddDummy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.btAddDummy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btAddDummy.Location = new System.Drawing.Point(94, 14);
      this.btAddDummy.Name = "btAddDummy";
      this.btAddDummy.Size = new System.Drawing.Size(38, 29);
      this.btAddDummy.TabIndex = 2;
      this.btAddDummy.Click += new System.EventHandler(this.AddDummy_Click);
      // 
      // lMenuBackground
      // 
      this.lMenuBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lMenuBackground.Location = new System.Drawing.Point(188, 14);
      this.lMenuBackground.Name = "lMenuBackground";
      this.lMenuBackground.Size = new System.Drawing.Size(102, 29);
      this.lMenuBackground.TabIndex = 4;
      // 
      // miniToolStrip
      // 
      this.miniToolStrip.AccessibleName = "Neue Elementauswahl";
      this.miniToolStrip.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
      this.miniToolStrip.AutoSize = false;
      this.miniToolStrip.BackColor = System.Drawing.Color.White;
      this.miniToolStrip.Dock = System.Windows.Forms.DockStyle.None;
      this.miniToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
      this.miniToolStrip.Location = new System.Drawing.Point(88, 2);
      this.miniToolStrip.Name = "miniToolStrip";
      this.miniToolStrip.Size = new System.Drawing.Size(202, 24);
      this.miniToolStrip.TabIndex = 4;
      // 
      // PlanningPanel
      // 
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.pMain);
      this.Name = "PlanningPanel";
      this.Size = new System.Drawing.Size(1239, 437);
      this.pMain.ResumeLayout(false);
      this.pDatagrid.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgPlanning)).EndInit();
      this.pOptions.ResumeLayout(false);
      this.pOptions.PerformLayout();
      this.msOptionMenu.ResumeLayout(false);
      this.msOptionMenu.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Loads one contest into the grid, or hides the header and grid when daInit is null.
    /// </summary>
    public void Init(ContestStartplan contestStartplan, SQLiteDataAdapter daInit, bool handleSecondRun)
    {
      this.toolTipInfo.RemoveAll();

      // Reset the panel and leave, if the SqLiteDataAdapter is empty
      if (daInit == null)
      {
        // Returns before any field is stored, so contestStartplan, daInit and handleSecondRun keep
        // the values of an earlier Init.
        this.pHeader.Visible = false;
        this.dgPlanning.Visible = false;
        return;
      }

      // Initialize the panel with the current contest
      this.contestStartplan = contestStartplan;
      this.daInit = daInit;

      this.handleSecondRun = handleSecondRun;

      this.pHeader.Visible = true;
      this.dgPlanning.Visible = true;

      // Fill adds rows to what the table already holds, so the old rows are removed first.
      this.dgPlanning.DataTable.Rows.Clear();
      this.daInit.Fill(this.dgPlanning.DataTable);
      // The first Fill also gives the table its columns: Mono's DataGrid then keeps the rows it had
      // (none) until it is bound anew, where .NET's grid makes them from the list.
      this.dgPlanning.DataSource = null;
      this.dgPlanning.DataSource = this.dgPlanning.DataTable;

      // The related-contest info only appears when the contest is a super class for the run being
      // handled.
      if ((!handleSecondRun && DB_Startplan.IsSuperClass(this.contestStartplan.CON_ID))
        || (handleSecondRun && DB_Startplan.IsSuperClass2ndRun(this.contestStartplan.CON_ID)))
      {
        // With two lower contests coded A and B, the tooltip reads the heading followed by A and
        // B, one per line.
        var infoText = "Zugehörige Wettkämpfe:";
        foreach (var con_id in (handleSecondRun) ? DB_Startplan.GetLowerClasses2ndRun(this.contestStartplan.CON_ID) : DB_Startplan.GetLowerContests(this.contestStartplan.CON_ID))
        {
          infoText += "\n" + ContestControl.Get(con_id).Code;
        }
        lAssignedContestsInfo.Visible = true;
        toolTipInfo.SetToolTip(lAssignedContestsInfo, infoText);
      }
      else
      {
        lAssignedContestsInfo.Visible = false;
      }

      int count_no_plan;

      // Counts the starters with the first-run or the second-run query, depending on the flag.
      if (!handleSecondRun)
        count_no_plan = DB_Starter.CountStarterFromSuperContest(this.contestStartplan.CON_ID, true);
      else
        count_no_plan = DB_Starter.CountContestStarterFromSuperclass(this.contestStartplan.CON_ID);

      // With 12 starters the label ends in ", 12 Starter" after the date and location.
      lContestInfo.Text = contestStartplan.Date + ", " + contestStartplan.Location + ",  " + count_no_plan.ToString() + " Starter";

      // Show or hide the warning label
      int count_unplanned = DB_Start_Plan.CountUnplannedNoticedStarters(this.contestStartplan.CON_ID, handleSecondRun);
      // The manual-planning label shows only when at least one noticed starter is still unplanned.
      ShowInfo(count_unplanned > 0);
      // The table was just loaded from the database, so no unsaved changes are shown.
      ShowUnsavedDataWarning(false);
      this.dgPlanning.Contest = contestStartplan;
      // The plan is recalculated only after the table is filled and the contest is assigned to the
      // grid.
      this.dgPlanning.RecalcPlan();

      // Adjust the column widths of the planning
      ((PlanningTableStyle)this.dgPlanning.TableStyles[0]).SetColumnWidth();

      // Sets the delete controls for whatever row is current after loading.
      this.CheckDeletable();
    }


    /// <summary>
    /// Writes the grid table with the first-run or second-run update and hides the unsaved-data
    /// label; before a successful Init it does nothing.
    /// </summary>
    public void Save()
    {
      if (daInit != null)
      {
        dgPlanning.SelectedRows.Clear();
        if (!handleSecondRun)
        {
          DB_Start_Plan.Update(dgPlanning.DataTable);
        }
        else
        {
          DB_Start_Plan.Update2ndRun(dgPlanning.DataTable);
        }
        ShowUnsavedDataWarning(false);
      }
    }

    /// <summary>
    /// Clicking the warning label saves and then confirms with an info box.
    /// </summary>
    private void UnsavedDataLabel_Click(object sender, EventArgs e)
    {
      Save();
      ModuleContext.Instance.MessageBoxes.ShowInfo("Starter-Einplanung gespeichert.");
    }

    /// <summary>
    /// Any key released in the grid runs the team selection again, so keyboard moves update it as
    /// clicks do.
    /// </summary>
    private void Overview_KeyUp(object sender, KeyEventArgs e)
    {
      SelectTeam();
    }

    /// <summary>
    /// Uses the table style the constructor added, which is the grid's only style.
    /// </summary>
    public void SelectTeam()
    {
      ((PlanningTableStyle)this.dgPlanning.TableStyles[0]).SelectTeam();
    }

    /// <summary>
    /// Empties the table, lets DB_Start_Plan refill it in the chosen order for this contest and
    /// run, clears all pins and recalculates. Nothing is written to the database, so the
    /// unsaved-data label is shown.
    /// </summary>
    public void SortByOthers(PublicConstants.DB.SORT_TYPES.OTHERS sort, string direction)
    {
      this.dgPlanning.DataTable.Rows.Clear();
      DB_Start_Plan.SetOrderedByOthers(this.dgPlanning.DataTable, this.contestStartplan.CON_ID, sort, direction, handleSecondRun);
      this.dgPlanning.DeletePins();
      this.dgPlanning.RecalcPlan();

      ShowUnsavedDataWarning(true);
    }

    /// <summary>
    /// Same sequence as SortByOthers, ordered by the named region sort order.
    /// </summary>
    public void SortByRegionOrder(string sortName)
    {
      this.dgPlanning.DataTable.Rows.Clear();
      DB_Start_Plan.SetOrderedByRegionSortOrder(this.dgPlanning.DataTable, this.contestStartplan.CON_ID, sortName, handleSecondRun);
      this.dgPlanning.DeletePins();
      this.dgPlanning.RecalcPlan();

      ShowUnsavedDataWarning(true);
    }

    /// <summary>
    /// Same sequence as SortByOthers, ordered by the named dynamic sort order.
    /// </summary>
    public void SortByDynamicOrder(string sortName)
    {
      this.dgPlanning.DataTable.Rows.Clear();
      DB_Start_Plan.SetOrderedByDynamicSortOrder(this.dgPlanning.DataTable, this.contestStartplan.CON_ID, sortName, handleSecondRun);
      this.dgPlanning.DeletePins();
      this.dgPlanning.RecalcPlan();

      ShowUnsavedDataWarning(true);
    }

    /// <summary>
    /// Same sequence as SortByOthers, ordered by the named club sort order.
    /// </summary>
    public void SortByClubOrder(string sOrderName)
    {
      this.dgPlanning.DataTable.Rows.Clear();
      DB_Start_Plan.SetOrderedByClubSortOrder(this.dgPlanning.DataTable, this.contestStartplan.CON_ID, sOrderName, handleSecondRun);
      this.dgPlanning.DeletePins();
      this.dgPlanning.RecalcPlan();

      ShowUnsavedDataWarning(true);
    }

    /// <summary>
    /// Same sequence as SortByOthers, ordered by class in the given order.
    /// </summary>
    public void SortByClass(string order)
    {
      this.dgPlanning.DataTable.Rows.Clear();
      DB_Start_Plan.SetOrderedByClass(this.dgPlanning.DataTable, this.contestStartplan.CON_ID, order, handleSecondRun);
      this.dgPlanning.DeletePins();
      this.dgPlanning.RecalcPlan();

      ShowUnsavedDataWarning(true);
    }

    /// <summary>
    /// Looks for double starts of each starter in the grid across all plans on the contest date,
    /// using the grid's times in place of the stored ones for that starter.
    /// </summary>
    public void CheckDpDiff()
    {
      if (!this.auto_check_dp)
        return;

      // Without a contest date there is no day to query, so the check is skipped.
      if (string.IsNullOrEmpty(this.contestStartplan.Date))
        return;

      Cursor.Current = Cursors.WaitCursor;

      ErrorObject error = new ErrorObject()
      {
        Source = "Starter-Einplanung (automatische Überprüfung)",
        ErrorMessages = new List<string>()
      };

      // A setting such as "01:15" is parsed as a time of day and gives 75 minutes.
      DateTime dpDifferenz = DateTime.Parse(this.doppelstart_diff);
      int dpDiffMinutes = dpDifferenz.Hour * 60 + dpDifferenz.Minute;

      List<int> changedContests = new List<int>();
      foreach (DataRow row2 in this.dgPlanning.DataTable.Rows)
      {
        // Rows with an empty StartNr have no starter to check.
        if (string.IsNullOrEmpty(row2["StartNr"].ToString()))
          continue;

        int startNr = int.Parse(row2["StartNr"].ToString());
        var source = DB_Start_Plan.GetDetailsBySID(startNr, Convert.ToDateTime(this.contestStartplan.Date));

        // Writes the grid's unsaved day and time into the fetched row with the same SID, so the
        // check uses the plan as shown. The break means only the first matching row is changed.
        foreach (DataRow row in source.Rows)
        {
          if (int.Parse(row["SID"].ToString()) != startNr)
            continue;

          row["startdate"] = row2["Tag"];
          row["starttime"] = row2["Uhrzeit"];
          break;
        }

        // Select with an empty filter returns all rows sorted by date and time. They are copied
        // into a clone because Rows keeps the table's own order, and the pair loop needs the
        // sorted one.
        var sortedPlanAfter = source.Select("", "startdate ASC, starttime ASC");
        var sortedPlan = source.Clone();

        foreach (var sortedRow in sortedPlanAfter)
        {
          sortedPlan.ImportRow(sortedRow);
        }

        source.Dispose();
        source = sortedPlan;
        // Each row is paired with the next; the last row has no successor and is skipped.
        for (int index = 0; index < source.Rows.Count; index++)
        {
          DataRow dataRow2 = source.Rows[index];
          if (index == source.Rows.Count - 1)
          {
            continue;
          }

          int startnr2 = DBObjects.GetInt(dataRow2["SID"]);
          int startnr3 = DBObjects.GetInt(source.Rows[index + 1]["SID"]);

          // Only pairs that include the starter being checked are compared.
          if (startNr != startnr2 && startNr != startnr3)
          {
            continue;
          }

          object obj = dataRow2["startdate"];
          object obj2 = source.Rows[index + 1]["startdate"];
          object obj3 = dataRow2["starttime"];
          object obj4 = source.Rows[index + 1]["starttime"];

          string text = obj3 as string ?? string.Empty;
          string text2 = obj4 as string ?? string.Empty;

          // A missing date or time on either row records that row's contest as not yet planned.
          // Times are compared only when both rows are complete and share a date.
          if (obj == DBNull.Value || obj3 == DBNull.Value || text.Trim().Length == 0)
          {
            changedContests.Add(DBObjects.GetInt(dataRow2["CON_ID"]));
          }
          else if (obj2 == DBNull.Value || obj4 == DBNull.Value || text2.Trim().Length == 0)
          {
            changedContests.Add(DBObjects.GetInt(source.Rows[index + 1]["CON_ID"]));
          }
          else if (obj.Equals(obj2))
          {
            // Times are read as HH:mm from characters 0-1 and 3-4: "09:40" gives 580 and "10:05"
            // gives 605. That difference of 25 is reported with a 30-minute threshold.
            int num = int.Parse(text.Substring(0, 2)) * 60 + int.Parse(text.Substring(3, 2));
            int num2 = int.Parse(text2.Substring(0, 2)) * 60 + int.Parse(text2.Substring(3, 2));

            if (num2 - num <= dpDiffMinutes)
            {
              // The message names the starter, both start numbers, the date as dd.MM.yyyy, and
              // each time with its contest code and location.
              error.ErrorMessages.Add($"Doppelstart für Starter {row2["Name"]} ({startnr2}/{startnr3}): am " +
                  $"{DateTime.Parse(obj.ToString()):dd.MM.yyyy} " +
                  $"um {obj3}, {ContestControl.Get(DBObjects.GetInt(source.Rows[index]["CON_ID"])).Code} " +
                  $"in {source.Rows[index]["location"]} " +
                  $"und um {obj4}, {ContestControl.Get(DBObjects.GetInt(source.Rows[index + 1]["CON_ID"])).Code} " +
                  $"in {source.Rows[index + 1]["location"]}");
            }
          }
        }
        source.Dispose();
      }

      Cursor.Current = Cursors.Default;

      // The same contest can be recorded by several pairs, so duplicates are removed before
      // choosing between the one-contest and the many-contest warning.
      changedContests = changedContests.Distinct().ToList();

      if (changedContests.Count == 1)
      {
        string msg = "Der Wettkampf " + ContestControl.Get(changedContests[0]).Code + " enthält noch nicht eingeplante Starter. " + 
          "Bitte öffnen Sie den entsprechenden Wettkampf im Schritt Starter-Einplanung, damit die Starter automatisch in den Startplan eingefügt werden können.";
        ModuleContext.Instance.MessageBoxes.ShowWarning(msg);
            
      }
      else if (changedContests.Count > 1)
      {
        // Each contest code becomes its own line starting with "-".
        List<string> conList = changedContests.Select(id => "-" + ContestControl.Get(id).Code + "\r\n").ToList();

        string msg = "Die folgenden Wettkämpfe enthalten noch nicht eingeplante Starter:\r\n" + String.Join("", conList) +
          "Bitte öffnen Sie die entsprechenden Wettkämpfe im Schritt Starter-Einplanung, damit die Starter automatisch in die Startpläne eingefügt werden können.";

        ModuleContext.Instance.MessageBoxes.ShowWarning(msg);
      }


      // All findings go into one ErrorObject that a modal dialog shows.
      if (error.ErrorMessages.Count > 0)
      {
        ErrorObjectCollection collection = new ErrorObjectCollection();
        collection.Add(error);
        PlanningErrorDialog planningErrorDialog = new PlanningErrorDialog
        {
          ErrorObjects = collection,
          Message = "Folgende Doppelstarts sind gefunden worden:"
        };

        planningErrorDialog.ShowDialog();
      }
    }

    /// <summary>
    /// Keeps the threshold and the auto-check flag current. bool.Parse needs the value's text to be
    /// "True" or "False" and throws FormatException on anything else.
    /// </summary>
    public void PropertyChanged(CSProperties.Property property, object value)
    {
      if (property == CSProperties.Property.DOPPELSTART_TIME)
      {
        this.doppelstart_diff = value.ToString();
      }
      else if (property == CSProperties.Property.DOPPELSTART_AUTO_CHECK)
      {
        this.auto_check_dp = bool.Parse(value.ToString());
      }
    }

    /// <summary>
    /// Returns the two properties that PropertyChanged handles.
    /// </summary>
    public List<CSProperties.Property> GetProperties()
    {
      return new List<CSProperties.Property>
      {
        CSProperties.Property.DOPPELSTART_TIME,
        CSProperties.Property.DOPPELSTART_AUTO_CHECK
      };
    }

    /// <summary>
    /// A Tag of 1 pins every row and any other value unpins them. LoadPinAll then refreshes the
    /// icon and, in toggle mode, flips the Tag.
    /// </summary>
    private void PinAll_Click(object sender, EventArgs e)
    {
      int value = int.Parse(this.btPinAll.Tag.ToString());

      foreach (DataRow row in this.dgPlanning.DataTable.Rows)
      {
        row["pinned"] = value == 1;
      }

      this.LoadPinAll(value);
      ShowUnsavedDataWarning(true);
    }

    /// <summary>
    /// Shows icon flag. In toggle mode the Tag becomes the opposite, so 1 leads to 0 and 0 to 1;
    /// otherwise the Tag is set only while it is still empty.
    /// </summary>
    private void LoadPinAll(int flag)
    {
      this.btPinAll.Image = PinIcons.ImageList.Images[flag];

      if (this.pin_all_toogle_mode)
      {
        this.btPinAll.Tag = flag == 0 ? 1 : 0;
      }
      else
      {
        if (string.IsNullOrEmpty(this.btPinAll.Tag.ToString()))
        {
          this.btPinAll.Tag = flag;
        }
      }
    }

    /// <summary>
    /// Clears every pin; btPinAll's Tag and icon stay as they are.
    /// </summary>
    private void UnpinAll_Click(object sender, EventArgs e)
    {
      foreach(DataRow row in this.dgPlanning.DataTable.Rows)
      {
        row["pinned"] = false;
      }

      ShowUnsavedDataWarning(true);
    }

    /// <summary>
    /// Only clicks on existing data rows count. A click in grid column 12 flips that row's pinned
    /// flag, and any row click refreshes the delete controls.
    /// </summary>
    private void Overview_MouseUp(object sender, MouseEventArgs e)
    {
      DataGrid.HitTestInfo hitTestInfo = this.dgPlanning.HitTest(e.X, e.Y);
      if (hitTestInfo.Row >= 0 && hitTestInfo.Row < this.dgPlanning.DataTable.Rows.Count)
      {
        if (hitTestInfo.Column == 12)
        {
          this.dgPlanning.DataTable.Rows[hitTestInfo.Row]["pinned"] = !(bool)this.dgPlanning.DataTable.Rows[hitTestInfo.Row]["pinned"];
          ShowUnsavedDataWarning(true);
        }

        this.CheckDeletable();
      }
    }

    /// <summary>
    /// Selects the first row, but only when the grid has a current row.
    /// </summary>
    public void StartSelection()
    {
      if (this.dgPlanning.CurrentRowIndex >= 0)
      {
        this.dgPlanning.Select(0);
      }
    }

    private void ShowInfo(bool visible)
    {
      this.lManualPlanning.Visible = visible;
    }

    private void ShowUnsavedDataWarning(bool visible)
    {
       this.lUnsavedData.Visible = visible;
    }

    /// <summary>
    /// Edits made inside the grid reach the panel through this event and show the warning.
    /// </summary>
    private void DgPlanning_UnsavedData(object sender, EventArgs e)
    {
      ShowUnsavedDataWarning(true);
    }

    /// <summary>
    /// Saving first keeps pending edits, because the table is cleared and refilled from the
    /// database after the insert.
    /// </summary>
    private void AddDummy_Click(object sender, EventArgs e)
    {
      Cursor.Current = Cursors.WaitCursor;
      Save();

      StartplanDummy dummy = new StartplanDummy()
      {
        CON_ID = this.contestStartplan.CON_ID,
        StartPlanExtra = PublicConstants.DB.StartPlanExtra.DUMMY,
        Row = this.dgPlanning.CurrentRowIndex + 1
      };

      // The placeholder goes after the current row; with no current row, -1 + 1 gives 0 and it
      // goes first.
      dummy.Row = dummy.Row < 0 ? 0 : dummy.Row;
      dummy.DummyID = CreateNewDummy(dummy);

      this.dgPlanning.DataTable.Clear();
      this.daInit.Fill(this.dgPlanning.DataTable);
      this.dgPlanning.RecalcPlan();
      // With current row 4 the placeholder is written at 5 and the cursor returns to 4; with no
      // current row, Select is clamped to 0.
      this.dgPlanning.CurrentRowIndex = dummy.Row - 1;
      SelectTeam();
      this.dgPlanning.Refresh();
      this.dgPlanning.Select((dummy.Row - 1) < 0 ? 0 : dummy.Row - 1);
      this.CheckDeletable();

      // The refilled and recalculated table is written back.
      Save();

      Cursor.Current = Cursors.Default;
    }

    private void DeleteDummy_Click(object sender, EventArgs e)
    {
      DeleteDummy(PublicConstants.DB.StartPlanExtra.DUMMY);
    }

    /// <summary>
    /// Saves pending edits, asks for the break length in minutes (default 60), then inserts a break
    /// row after the current row in the same way as AddDummy_Click.
    /// </summary>
    private void BreakInsert_Click(object sender, EventArgs e)
    {
      Cursor.Current = Cursors.WaitCursor;
      Save();
      Cursor.Current = Cursors.Default;

      DigitInputForm digitInputForm = new DigitInputForm()
      {
        HeaderText = "Zeit der Pause in Minuten:",
        Value = 60,
        DesktopColor = ModuleContext.Instance.ColorControl.DesktopColor,
        ButtonColor = ModuleContext.Instance.ColorControl.BackColor
      };

      var result = digitInputForm.ShowDialog(ChampionshipControl.Configurator);
      int shift_value = digitInputForm.Value;
      // A value whose digits start with 999 is turned into the negative of the remaining digits,
      // so 99915 gives -15.
      if (digitInputForm.Value.ToString().StartsWith("999"))
      {
        shift_value = int.Parse(digitInputForm.Value.ToString().Substring(3)) * (-1);
      }
      // The value is read before the form is disposed; on Abort nothing is inserted, though the
      // earlier Save has already run.
      digitInputForm.Dispose();
      if (result == DialogResult.Abort)
      {
        return;
      }

      Cursor.Current = Cursors.WaitCursor;

      StartplanDummy dummy = new StartplanDummy()
      {
        CON_ID = this.contestStartplan.CON_ID,
        StartPlanExtra = PublicConstants.DB.StartPlanExtra.BREAK,
        InfoText = shift_value.ToString() ?? "",
        Row = this.dgPlanning.CurrentRowIndex + 1
      };

      dummy.Row = dummy.Row < 0 ? 0 : dummy.Row;
      dummy.DummyID = CreateNewDummy(dummy);

      this.dgPlanning.DataTable.Clear();
      this.daInit.Fill(this.dgPlanning.DataTable);
      this.dgPlanning.RecalcPlan();
      this.dgPlanning.CurrentRowIndex = dummy.Row - 1;
      SelectTeam();
      this.dgPlanning.Refresh();
      this.dgPlanning.Select((dummy.Row - 1) < 0 ? 0 : dummy.Row - 1);
      this.CheckDeletable();

      Save();
      Cursor.Current = Cursors.Default;
    }

    private void BreakDelete_Click(object sender, EventArgs e)
    {
      DeleteDummy(PublicConstants.DB.StartPlanExtra.BREAK);
    }

    /// <summary>
    /// Inserts a day-switch row after the current row, with the same save, refill and reselect
    /// steps as AddDummy_Click.
    /// </summary>
    private void DaySwitchInsert_Click(object sender, EventArgs e)
    {
      Cursor.Current = Cursors.WaitCursor;
      Save();

      StartplanDummy dummy = new StartplanDummy()
      {
        CON_ID = this.contestStartplan.CON_ID,
        StartPlanExtra = PublicConstants.DB.StartPlanExtra.DAYSWITCH,
        Row = this.dgPlanning.CurrentRowIndex + 1
      };

      dummy.Row = dummy.Row < 0 ? 0 : dummy.Row;
      dummy.DummyID = CreateNewDummy(dummy);

      this.dgPlanning.DataTable.Clear();
      this.daInit.Fill(this.dgPlanning.DataTable);
      this.dgPlanning.RecalcPlan();
      this.dgPlanning.CurrentRowIndex = dummy.Row - 1;
      SelectTeam();
      this.dgPlanning.Refresh();
      this.dgPlanning.Select((dummy.Row - 1) < 0 ? 0 : dummy.Row - 1);
      this.CheckDeletable();

      Save();
      Cursor.Current = Cursors.Default;
    }

    private void DayswitchDelete_Click(object sender, EventArgs e)
    {
      DeleteDummy(PublicConstants.DB.StartPlanExtra.DAYSWITCH);
    }

    /// <summary>
    /// Deletes the extra row under the cursor only when it has a DummyID of 0 or more and a known
    /// type that matches the requested one. For example, deleting a break while a placeholder row
    /// is current does nothing.
    /// </summary>
    private void DeleteDummy(PublicConstants.DB.StartPlanExtra DummyToDelete)
    {
      if (this.dgPlanning.CurrentRowIndex > -1)
      {
        Cursor.Current = Cursors.WaitCursor;

        int index = this.dgPlanning.CurrentRowIndex;
        int dummy_id = DBObjects.GetInt(this.dgPlanning.DataTable.Rows[index]["DummyID"]);

        if (dummy_id >= 0)
        {
          int extra_type = DBObjects.GetInt(this.dgPlanning.DataTable.Rows[index]["dummy_type"]);
          if (PublicConstants.DB.StartPlanExtraExists(extra_type))
          {
            if (extra_type == (int)DummyToDelete)
            {
              // Saves so pending edits survive the refill, deletes, refills and recalculates, puts
              // the cursor back on the same index, and selects it only if that index still exists.
              Save();
              DeleteDummy(this.contestStartplan.CON_ID, dummy_id);
              this.dgPlanning.DataTable.Clear();
              this.daInit.Fill(this.dgPlanning.DataTable);
              this.dgPlanning.RecalcPlan();
              this.dgPlanning.Focus();
              this.dgPlanning.CurrentRowIndex = index;
              SelectTeam();
              this.dgPlanning.Refresh();
              if (this.dgPlanning.DataTable.Rows.Count > 0)
              {
                if (index >= 0 && index < this.dgPlanning.DataTable.Rows.Count)
                {
                  this.dgPlanning.Select(index < 0 ? 0 : index);
                }
              }
              Save();
            }
          }
        }

        Cursor.Current = Cursors.Default;
      }
    }

    private void DeleteDummy_EnabledChanged(object sender, EventArgs e)
    {
      // The delete button turns light grey while disabled.
      this.btDeleteDummy.BackColor = this.btDeleteDummy.Enabled ? Color.White : Color.LightGray;
    }

    /// <summary>
    /// Runs the current-cell handler without a sender so the delete controls match the current row.
    /// </summary>
    private void CheckDeletable()
    {
      Overview_CurrentCellChanged(null, null);
    }

    /// <summary>
    /// On an extra row, enables only the delete control for that row's type; on a starter row,
    /// disables all three. With no current row only btDeleteDummy is changed.
    /// </summary>
    private void Overview_CurrentCellChanged(object sender, EventArgs e)
    {
      if (this.dgPlanning.CurrentRowIndex >= 0)
      {
        if (DBObjects.GetInt(this.dgPlanning.DataTable.Rows[this.dgPlanning.CurrentRowIndex]["DummyID"]) >= 0)
        {
          PublicConstants.DB.StartPlanExtra Rule = (PublicConstants.DB.StartPlanExtra)DBObjects.GetInt(this.dgPlanning.DataTable.Rows[this.dgPlanning.CurrentRowIndex]["dummy_type"]);
          this.btDeleteDummy.Enabled = Rule == PublicConstants.DB.StartPlanExtra.DUMMY;
          this.msBreakDelete.Enabled = Rule == PublicConstants.DB.StartPlanExtra.BREAK;
          this.msDayswitchDelete.Enabled = Rule == PublicConstants.DB.StartPlanExtra.DAYSWITCH;
        }
        else
        {
          this.btDeleteDummy.Enabled = false;
          this.msBreakDelete.Enabled = false;
          this.msDayswitchDelete.Enabled = false;
        }
      }
      else
      {
        this.btDeleteDummy.Enabled = false;
      }
    }

    /// <summary>
    /// Creates the row for the run this panel handles and returns its new id.
    /// </summary>
    private int CreateNewDummy(StartplanDummy dummy)
    {
      return DB_Start_Plan.CreateNewDummy(dummy, handleSecondRun);
    }

    private void DeleteDummy(int con_id, int dummy_id)
    {
      DB_Start_Plan.DeleteDummies(con_id, dummy_id, handleSecondRun);
    }

    /// <summary>
    /// Saves before opening the ordering dialog with this panel attached.
    /// </summary>
    private void Sort_Click(object sender, EventArgs e)
    {
      Save();
      OrderForm orderingForm = new OrderForm(this.contestStartplan, this.daInit)
      {
        PlanningPanel = this
      };
      orderingForm.ShowDialog();
    }

    /// <summary>
    /// Saves so the database holds the grid's current state before the noticed-starters form opens.
    /// </summary>
    private void StartManualPlanning()
    {
      Save();
      NoticedForm manualPlanningForm = new NoticedForm(this.contestStartplan, this);
      manualPlanningForm.ShowDialog();
    }

    private void ManualPlanning_Click(object sender, EventArgs e)
    {
      StartManualPlanning();
    }

    private void ManualPlanningLabel_Click(object sender, EventArgs e)
    {
      StartManualPlanning();
    }

    private void SetRun_Click(object sender, EventArgs e)
    {
      this.dgPlanning.SetRun();
    }

    private void SwitchRun_Click(object sender, EventArgs e)
    {
      this.dgPlanning.SwitchRows();
    }

    #region FindStarters
    /// <summary>
    /// Both radio buttons share this handler: it shows the matching input, hides the other, and
    /// focuses the visible one with its text selected.
    /// </summary>
    private void StartNr_CheckedChanged(object sender, EventArgs e)
    {
      if (this.rbStartNr.Checked)
      {
        this.dtbResultStartNr.Visible = true;
        this.tbSurName.Visible = false;             
      }
      else
      {
        this.dtbResultStartNr.Visible = false;
        this.tbSurName.Visible = true;
      }

      if (this.tbSurName.Visible)
      {
        this.tbSurName.Focus();
        this.tbSurName.SelectAll();
      }
      else if (this.dtbResultStartNr.Visible)
      {
        this.dtbResultStartNr.Focus();
        this.dtbResultStartNr.SelectAll();
      }
    }

    /// <summary>
    /// Searches the grid by start number or name from the trimmed input; an empty input or no match
    /// sends an error to the host.
    /// </summary>
    private void Search_Click(object sender, EventArgs e)
    {
      string search;

      if (this.rbStartNr.Checked)
      {
        search = this.dtbResultStartNr.Text.Trim();
        if (search.Length == 0)
        {
          ModuleContext.Instance.Host.SendMessage(de.allalia.Framework.Modules.MessageType.Error, new object[]
          {
            "Keine Startnummer angegeben!"
          });
        }
        else if (!this.dgPlanning.FindStarterID(search))
        {
          ModuleContext.Instance.Host.SendMessage(de.allalia.Framework.Modules.MessageType.Error, new object[]
          {
            "Kein passender Starter gefunden!"
          });
        }
      }
      else
      {
        search = this.tbSurName.Text.Trim();
        if (search.Length == 0)
        {
          ModuleContext.Instance.Host.SendMessage(de.allalia.Framework.Modules.MessageType.Error, new object[]
          {
            "Kein Name angegeben!"
          });
        }
        else if (!this.dgPlanning.FindStarterName(search))
        {
          ModuleContext.Instance.Host.SendMessage(de.allalia.Framework.Modules.MessageType.Error, new object[]
          {
            "Kein passender Starter gefunden!"
          });
        }
      }
    }

    /// <summary>
    /// Return starts the search through the button, so key and click share one path.
    /// </summary>
    private void ResultStartNr_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        this.btSearch.PerformClick();
      }
    }

    /// <summary>
    /// Same as the start-number box: Return triggers the search button.
    /// </summary>
    private void SurName_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        this.btSearch.PerformClick();
      }
    }
    #endregion
  }
}
