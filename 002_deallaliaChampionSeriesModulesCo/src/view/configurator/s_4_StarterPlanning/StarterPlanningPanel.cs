/*
 * Shows a contest tree and starter-planning grids, and swaps the right-hand view by what is
 * selected in the tree. Preload builds the tree once, with one cached element per contest ID.
 * Selecting a node first saves the grids that are open, then shows either the lower-class panel
 * for a contest folded into a super contest, or one or two planning panels for the first and
 * second run. Refreshes are deferred: PlanRefresh only raises a flag, and Init rebuilds the tree
 * and then navigates to a remembered code. The restore_discipline setting, updated through the
 * property listener, decides whether the configurator's shared SelectedItem drives and receives
 * the selection.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.settings;
using de.allalia.ChampionSeries.Modules.Configurator.view.elements;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Libraries.IO.err;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_4_StarterPlanning;

public class StarterPlanningPanel : UserControl, IPanelDescriptor, IPropertyListener, INagivationPanel
{
    /// <summary>
    /// Maps contest ID to the element stored as the tree node tag. It is created in Preload, so
    /// CreateTree needs Preload to have run first.
    /// </summary>
    private Dictionary<int, ContestStartplanElement> dictElements;
    /// <summary>
    /// Starts from the stored setting and then follows PropertyChanged; read in AfterSelect, Init
    /// and SetFocus.
    /// </summary>
    private bool restore_discipline;

    public StarterPlanningPanel()
    {
        this.InitializeComponent();

        // The header stays hidden until SetContent shows a contest and sets it to 30.
        this.splitContainer.HeaderHeight = 0;
        this.restore_discipline = DBAccess.Settings.GetBoolean(PublicConstants.Settings.Names.RESTORE_DISCIPLINE_OR_CONTEST, PublicConstants.Settings.DefaultValues.RESTORE_DISCIPLINE_OR_CONTEST);
        CSProperties.AddListener(this);

        if (ModuleContext.Instance.IsChampionClub)
        {
            this.btSort.Dispose();
        }

        this.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
        this.ForeColor = ModuleContext.Instance.ColorControl.FontColor;

        this.splitContainer.CollapsingCueColor = ModuleContext.Instance.ColorControl.BackColorSelection;
        this.splitContainer.FixedLineColor = ModuleContext.Instance.ColorControl.BackColorSelection;
        this.splitContainer.SplitterColor = ModuleContext.Instance.ColorControl.BackColorSelection;
        this.splitContainer.HeaderBackColor = ModuleContext.Instance.ColorControl.BackColor;
    }

    public void CreateTree()
    {
        // Kept so the previous selection can be put back after the group nodes are rebuilt.
        TreeNode selected = this.tvContestNavigation.SelectedNode;
        this.tvContestNavigation.ClearGroupNodes();

        // Dictionary.Add throws on a duplicate key, so a rebuild must start from an empty map.
        dictElements.Clear();

        List<Contest> contests = new();
        foreach (Contest c in ContestControl.GetAllowedContestsWithoutForwarded(null))
        {
            // A contest gets a node only if it is a super class or has at least one counted
            // starter.
            if (DB_Startplan.IsSuperClass(c.CON_ID) || DB_Starter.CountContestStarter(c.CON_ID, true) > 0)
            {
                int superContest = DB_Startplan.GetSuperContest(c);
                // A contest whose super contest is another ID is a lower class and is planned
                // inside that super contest. For example, contest 12 with super 10 becomes a gray
                // node without adapters, while contest 10 with super 10 becomes a super node.
                if (superContest != c.CON_ID)
                {
                    ContestStartplanElement st = new(c)
                    {
                        IsSuperNode = false,
                        SuperContest = superContest,
                        ForeColor = Color.LightGray
                    };

                    dictElements.Add(c.CON_ID, st);
                }
                else
                {
                    // Only super nodes carry data adapters; the second-run adapter exists only
                    // when the discipline has a second run.
                    ContestStartplanElement st = new(c)
                    {
                        IsSuperNode = true,
                        SuperContest = superContest,
                        ForeColor = Color.Black,
                        DataAdapter = DB_Start_Plan.GetContestDataAdapter(c.CON_ID),
                        DataAdapter2ndRun = c.Discipline.SecondRun

                            ? DB_Start_Plan.GetContestDataAdapter2ndRun(c.CON_ID)
                            : null
                    };

                    dictElements.Add(c.CON_ID, st);
                }


                contests.Add(c);
            }
        }

        // Each contest in the list was added to the map in the same step, so the lookup delegate
        // finds a matching element.
        this.tvContestNavigation.AddDisciplinesAndContests(
            DisciplineControl.SortedDisciplines,
            contests,
            null,
            contest => dictElements[contest.CON_ID]);
        this.tvContestNavigation.HideEmptyNodes();

        // Falls back to whatever the tree selected when there was no earlier selection.
        this.tvContestNavigation.SelectedNode = selected != null ? selected : this.tvContestNavigation.SelectedNode;
    }

    /// <summary>
    /// Runs the selection handler again for the current node, and only after Preload. The save step
    /// in the handler runs only when the sender is a TreeView.
    /// </summary>
    public void RelaodCurrent(NoticedForm sender)
    {
        if (_preloaded)
        {
            ContestNavigation_AfterSelect(sender, new TreeViewEventArgs(this.tvContestNavigation.SelectedNode));
        }
    }

    /// <summary>
    /// Set on each selection and read by SetContent for the title and by the save paths to decide
    /// whether a second run exists.
    /// </summary>
    private ContestStartplan currentContest;
    private void ContestNavigation_AfterSelect(object sender, TreeViewEventArgs e)
    {
        // When the tree raises this event, currentContest still refers to the contest being left,
        // so its grids are stored before the view switches.
        if (sender is TreeView)
        {
            this.planningPanel.Save();
            if (this.currentContest != null && this.currentContest.SecondRun != null)
            {
                this.planningPanel2ndRun.Save();
            }
        }

        var element = e.Node.Tag as ContestStartplanElement;
        if (element != null)
        {
            this.currentContest = new(element.CON_ID);

            this.btManual.Visible = true;
            this.btSort.Visible = true;

            // A lower class shows no grid of its own; the panel is pointed at its super contest
            // instead.
            if (!element.IsSuperNode)
            {
                this._lower_class_panel.Contest = ContestControl.Get(element.SuperContest);
                SetContent(this._lower_class_panel, null);
            }
            else
            {
                this.planningPanel.Init(this.currentContest, element.DataAdapter, false);

                // With a second run, both panels share the split, and selection starts in the
                // second-run panel.
                if (this.currentContest.SecondRun != null)
                {
                    this.planningPanel2ndRun.Init(this.currentContest.SecondRun, element.DataAdapter2ndRun, true);

                    SetContent(this.planningPanel, this.planningPanel2ndRun);
                    this.planningPanel2ndRun.StartSelection();
                }
                else
                {
                    SetContent(this.planningPanel, null);
                    this.planningPanel.StartSelection();
                }
            }
        }
        else
        {
            // Discipline and root nodes have no element, so the view is emptied and both buttons
            // are hidden.
            this.currentContest = null;

            SetContent(null, null);
            this.btManual.Visible = false;
            this.btSort.Visible = false;
        }

        if (this.restore_discipline)
        {
            // A contest element is converted to a Contest before it is shared; any other tag is
            // passed on as it is.
            var contestElem = e.Node.Tag as ContestStartplanElement;
            if (contestElem != null)
            {
                ChampionshipControl.Configurator.SelectedItem = new Contest(contestElem);
            }
            else
            {
                ChampionshipControl.Configurator.SelectedItem = e.Node.Tag;
            }
        }
    }

    /// <summary>
    /// Counts parent hops up to the top. A root node gives 0, and a contest under a discipline
    /// under the root gives 2.
    /// </summary>
    public int GetNodeLevel(TreeNode node)
    {
        int level = 0;
        while ((node = node.Parent) != null)
        {
            level++;
        }

        return level;
    }

    /// <summary>
    /// A top control needs currentContest to be set, because its code and label form the header
    /// title as "Code (Label)".
    /// </summary>
    private void SetContent(Control topControl, Control bottomControl)
    {
        foreach (Control control in this.pContent.Controls)
        {
            this.pContent.Controls.Remove(control);
        }

        if (topControl != null)
        {
            this.pContent.Controls.Add(topControl);
            this.pContent.Text = this.currentContest.Code + " (" + this.currentContest.Label + ")";

            this.splitContainer.HeaderHeight = 30;
            this.splitContainer.LineBelowHeader = false;
        }
        else
        {
            this.splitContainer.HeaderHeight = 0;
        }

        // The second panel is shown only when a bottom control is given; otherwise only the first
        // panel stays visible.
        if (bottomControl != null)
        {
            this.pContent2.Text = "Zweite Startzeit";
            this.pContent2.Controls.Add(bottomControl);

            this.pContent.Visible = true;
            this.pContent2.Visible = true;

            this.splitContainer.LineBelowHeader = false;
        }
        else
        {
            this.pContent.Visible = true;
            this.pContent2.Visible = false;
        }
    }

    /// <summary>
    /// Every key release searches again with the full text of the box.
    /// </summary>
    private void Quicksearch_KeyUp(object sender, KeyEventArgs e)
    {
        this.NavigateTo(this.tbQuicksearch.Text);
    }

    public void NavigateTo(string txt)
    {
        this.tvContestNavigation.NavigateTo(txt);
    }

    /// <summary>
    /// Stores the open grids and returns no error object; the cancel flag is not touched.
    /// </summary>
    public ErrorObject DoSave(PublicConstants.ExitType exit_type, ref bool _cancel_exit)
    {
        this.planningPanel.Save();
        if (this.currentContest != null && this.currentContest.SecondRun != null)
            this.planningPanel2ndRun.Save();
        return null;
    }

    /// <summary>
    /// Raised by PlanRefresh and cleared by Init after it rebuilds the tree.
    /// </summary>
    bool plannedRefresh = false;
    /// <summary>
    /// Before Preload no flag is needed, since Preload builds the tree itself.
    /// </summary>
    public void PlanRefresh()
    {
        if (_preloaded)
        {
            plannedRefresh = true;
        }
    }

    public void Init()
    {
        Cursor.Current = Cursors.WaitCursor;

        // The root text is the fallback target when no contest or discipline code is found.
        string selectText = this.tvContestNavigation.RootNode.Text;

        if (restore_discipline)
        {

            // With restore enabled, the configurator's shared item wins over the tree's own
            // selection; a contest code is preferred over a discipline code.
            Contest contestForSelect = ChampionshipControl.Configurator.SelectedItem as Contest;
            if (contestForSelect != null)
            {
                selectText = contestForSelect.Code;
            }
            else
            {
                Discipline disciplineForSelect = ChampionshipControl.Configurator.SelectedItem as Discipline;
                if (disciplineForSelect != null)
                {
                    selectText = disciplineForSelect.Code;
                }
            }
        }
        else
        {
            if (this.tvContestNavigation.SelectedNode != null)
            {
                ContestStartplanElement contestForSelect = this.tvContestNavigation.SelectedNode.Tag as ContestStartplanElement;
                if (contestForSelect != null)
                {
                    selectText = contestForSelect.Code;
                }
                else
                {
                    Discipline disciplineForSelect = this.tvContestNavigation.SelectedNode.Tag as Discipline;
                    if (disciplineForSelect != null)
                    {
                        selectText = disciplineForSelect.Code;
                    }
                }
            }
        }


        // The target code is read before this rebuild, so it reflects the selection that existed
        // before the nodes were replaced.
        if (this.plannedRefresh)
        {
            this.CreateTree();
            this.plannedRefresh = false;
        }

        NavigateTo(selectText);

        Cursor.Current = Cursors.Default;
    }

    public string GetHelpURL()
    {
        return "st4.csht";
    }

    public void DiszChanged(List<int> visitedWK)
    {
        PlanRefresh();
    }

    private bool _preloaded = false;
    public bool IsPreloaded()
    {
        return _preloaded;
    }

    public void Preload()
    {
        // The monitor is set up for five steps, and each PerformStep below advances one of them.
        Monitor monitor = new();
        monitor.Init("Starter-Einplanung wird geladen...", 5, ModuleContext.Instance.Host.Form);
        monitor.Show();
        monitor.Refresh();

        this._lower_class_panel = new LowerClassPanel(this)
        {
            Dock = DockStyle.Fill
        };
        this.planningPanel.Dock = DockStyle.Fill;
        this.planningPanel2ndRun.Dock = DockStyle.Fill;

        this.toolTip.SetToolTip(this.btManual, "Dialog zur manuellen Einplanung starten");
        this.toolTip.SetToolTip(this.btSort, "Dialog zur automatischen Sortierung starten");

        monitor.PerformStep();
        // Clearing and replacing the map lets Preload run more than once without duplicate keys.
        dictElements?.Clear();
        this.dictElements = new();
        this.CreateTree();
        monitor.PerformStep();

        this.tvContestNavigation.SelectFirstNode();
        monitor.PerformStep();

        if (this.tvContestNavigation.SelectedNode != null)
        {
            this.tbQuicksearch.Text = this.tvContestNavigation.SelectedNode.Text;
        }

        // Removing and adding pBorder again moves it to the end of the collection, which changes
        // its place in the docking order.
        this.pNavigation.Controls.Remove(this.pBorder);
        this.pNavigation.Controls.Add(this.pBorder);

        monitor.PerformStep();

        this.planningPanel2ndRun.StartSelection();
        this.planningPanel.StartSelection();

        monitor.PerformStep();
        monitor.Finish();

        // The flag is raised only at the end, so RelaodCurrent and PlanRefresh stay inert until
        // loading has finished.
        _preloaded = true;
    }

    public void SetFocus()
    {
        if (restore_discipline)
        {
            // The shared item is saved before focusing and written back afterwards, so focusing
            // the tree leaves the configurator's selection unchanged.
            object selectedItem = ChampionshipControl.Configurator.SelectedItem;

            this.tvContestNavigation.Focus();

            ChampionshipControl.Configurator.SelectedItem = selectedItem;
        }
        else
        {
            this.tvContestNavigation.Focus();
        }
    }

    private void Sort_Click(object sender, EventArgs e)
    {
        ContestStartplanElement cont = this.tvContestNavigation.SelectedNode.Tag as ContestStartplanElement;
        // Sorting applies only to super nodes, since only they carry a data adapter; the grid is
        // saved first so the dialog starts from the stored state.
        if (cont != null && cont.IsSuperNode)
        {
            this.planningPanel.Save();

            OrderForm order = new(this.currentContest, cont.DataAdapter)
            {
                PlanningPanel = this.planningPanel
            };

            order.ShowDialog();
        }
    }

    private void Manual_Click(object sender, EventArgs e)
    {
        // Saves the first-run grid before the modal dialog opens on the current contest.
        this.planningPanel.Save();

        NoticedForm ntf = new(this.currentContest, this.planningPanel);

        ntf.ShowDialog();
    }

    #region properties

    /// <summary>
    /// Only RESTORE_DISCIPLINE is handled, and its value must be a bool or the cast throws.
    /// </summary>
    public void PropertyChanged(CSProperties.Property property, object value)
    {
        switch (property)
        {
            case CSProperties.Property.RESTORE_DISCIPLINE:
                this.restore_discipline = (bool)value;
                break;
        }
    }

    public List<CSProperties.Property> GetProperties()
    {
        return new List<CSProperties.Property>() { CSProperties.Property.RESTORE_DISCIPLINE };
    }

    #endregion

    #region Components

    private IContainer components;
    private ToolTip toolTip;
    private Panel pBorder;
    private TextBox tbQuicksearch;
    private Panel pNavigation;
    private DisciplineTreeView tvContestNavigation;
    private Button btSort;
    private Button btManual;
    private C1.Win.C1SplitContainer.C1SplitContainer splitContainer;
    private C1.Win.C1SplitContainer.C1SplitterPanel pContent;
    private C1.Win.C1SplitContainer.C1SplitterPanel pContent2;
    private LowerClassPanel _lower_class_panel;

    /// <summary>
    /// Both planning panels are created here rather than in the designer code; Preload docks them
    /// and SetContent places them.
    /// </summary>
    private PlanningPanel planningPanel = new();
    private PlanningPanel planningPanel2ndRun = new();

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Builds the layout and wires the tree's AfterSelect, the search box's KeyUp and both button
    /// clicks. The second content panel starts hidden.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        this.pNavigation = new Panel();
        this.tvContestNavigation = new DisciplineTreeView();
        this.btManual = new Button();
        this.btSort = new Button();
        this.tbQuicksearch = new TextBox();
        this.pBorder = new Panel();
        this.toolTip = new ToolTip(this.components);
        this.splitContainer = new C1.Win.C1SplitContainer.C1SplitContainer();
        this.pContent = new C1.Win.C1SplitContainer.C1SplitterPanel();
        this.pContent2 = new C1.Win.C1SplitContainer.C1SplitterPanel();
        this.pNavigation.SuspendLayout();
        ((ISupportInitialize)(this.splitContainer)).BeginInit();
        this.splitContainer.SuspendLayout();
        this.SuspendLayout();
        //
        // pNavigation
        //
        this.pNavigation.Controls.Add(this.tvContestNavigation);
        this.pNavigation.Controls.Add(this.tbQuicksearch);
        this.pNavigation.Controls.Add(this.pBorder);
        this.pNavigation.Dock = DockStyle.Left;
        this.pNavigation.Location = new Point(0, 0);
        this.pNavigation.Name = "pNavigation";
        this.pNavigation.Size = new Size(180, 389);
        this.pNavigation.TabIndex = 1;
        //
        // tvContestNavigation
        //
        this.tvContestNavigation.BackColor = Color.White;
        this.tvContestNavigation.BorderStyle = BorderStyle.FixedSingle;
        this.tvContestNavigation.Dock = DockStyle.Fill;
        this.tvContestNavigation.Location = new Point(0, 22);
        this.tvContestNavigation.Name = "tvContestNavigation";
        this.tvContestNavigation.Size = new Size(154, 287);
        this.tvContestNavigation.TabIndex = 3;
        this.tvContestNavigation.AfterSelect += new TreeViewEventHandler(this.ContestNavigation_AfterSelect);
        //
        // btManual
        //
        this.btManual.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.btManual.BackColor = Color.White;
        this.btManual.FlatStyle = FlatStyle.Flat;
        this.btManual.Image = Properties.Resources.vista_people;
        this.btManual.Location = new Point(110, 9);
        this.btManual.Name = "btManual";
        this.btManual.Size = new Size(30, 30);
        this.btManual.TabIndex = 0;
        this.btManual.UseVisualStyleBackColor = false;
        this.btManual.Click += new EventHandler(this.Manual_Click);
        //
        // btSort
        //
        this.btSort.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.btSort.BackColor = Color.White;
        this.btSort.FlatStyle = FlatStyle.Flat;
        this.btSort.Image = Properties.Resources.sort;
        this.btSort.Location = new Point(69, 9);
        this.btSort.Name = "btSort";
        this.btSort.Size = new Size(30, 30);
        this.btSort.TabIndex = 0;
        this.btSort.UseVisualStyleBackColor = false;
        this.btSort.Click += new EventHandler(this.Sort_Click);
        //
        // tbQuicksearch
        //
        this.tbQuicksearch.BorderStyle = BorderStyle.FixedSingle;
        this.tbQuicksearch.Dock = DockStyle.Top;
        this.tbQuicksearch.Location = new Point(0, 0);
        this.tbQuicksearch.Name = "tbQuicksearch";
        this.tbQuicksearch.Size = new Size(154, 22);
        this.tbQuicksearch.TabIndex = 2;
        this.tbQuicksearch.KeyUp += new KeyEventHandler(this.Quicksearch_KeyUp);
        //
        // pBorder
        //
        this.pBorder.BorderStyle = BorderStyle.FixedSingle;
        this.pBorder.Dock = DockStyle.Right;
        this.pBorder.Location = new Point(154, 0);
        this.pBorder.Name = "pBorder";
        this.pBorder.Size = new Size(1, 389);
        this.pBorder.TabIndex = 1;
        //
        // splitContainer
        //
        this.splitContainer.BackColor = Color.White;
        this.splitContainer.CollapsedToolTip = "{0} maximieren";
        this.splitContainer.CollapsingCueColor = Color.FromArgb(133, 133, 150);
        this.splitContainer.CollapsingToolTip = "{0} minimieren";
        this.splitContainer.Dock = DockStyle.Fill;
        this.splitContainer.EnlargeCollapsingHandle = true;
        this.splitContainer.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.splitContainer.ForeColor = Color.FromArgb(0, 0, 0);
        this.splitContainer.HeaderBackColor = Color.FromArgb(192, 192, 255);
        this.splitContainer.HeaderHeight = 30;
        this.splitContainer.HeaderTextOffset = 8;
        this.splitContainer.LineBelowHeader = false;
        this.splitContainer.Location = new Point(155, 0);
        this.splitContainer.Name = "splitContainer";
        this.splitContainer.Panels.Add(this.pContent);
        this.splitContainer.Panels.Add(this.pContent2);
        this.splitContainer.Size = new Size(461, 389);
        this.splitContainer.SplitterWidth = 6;
        this.splitContainer.TabIndex = 2;
        this.splitContainer.UseParentVisualStyle = false;
        //
        // pContent
        //
        this.pContent.Collapsible = true;
        this.pContent.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.pContent.Height = 185;
        this.pContent.Location = new Point(0, 30);
        this.pContent.Name = "pContent";
        this.pContent.Size = new Size(461, 144);
        this.pContent.SizeRatio = 48.303D;
        this.pContent.TabIndex = 0;
        this.pContent.Text = "Starter-Einplanung";
        //
        // pContent2
        //
        this.pContent2.Collapsible = true;
        this.pContent2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.pContent2.Height = 100;
        this.pContent2.Location = new Point(0, 221);
        this.pContent2.Name = "pContent2";
        this.pContent2.Size = new Size(461, 168);
        this.pContent2.TabIndex = 1;
        this.pContent2.Text = "Zweite Startzeit";
        this.pContent2.Visible = false;
        //
        // StarterPlanningPanel
        //
        this.Controls.Add(this.splitContainer);
        this.Controls.Add(this.pNavigation);
        this.Name = "StarterPlanningPanel";
        this.Size = new Size(616, 389);
        this.pNavigation.ResumeLayout(false);
        this.pNavigation.PerformLayout();
        ((ISupportInitialize)(this.splitContainer)).EndInit();
        this.splitContainer.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion
}
