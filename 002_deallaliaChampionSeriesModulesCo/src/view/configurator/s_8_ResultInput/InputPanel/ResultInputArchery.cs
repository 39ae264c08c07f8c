/*
 * A WinForms panel for entering archery results. A tree on the left lists archery disciplines and
 * their contests. Selecting a contest shows either a lower-class panel, for a contest attached to
 * a super contest, or a row of lap buttons built from the contest's start plan. Preload must run
 * first: it reads the restore setting, registers this panel as a property listener, fills
 * dictElements through CreateTree and creates the lower-class panel. Clicking a lap button saves
 * the shared ArcheryRunPanel and then reinitialises it for that lap.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_4_StarterPlanning;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.settings;
using de.allalia.ChampionSeries.Modules.Configurator.view.elements;
using de.allalia.Framework.Database;
using de.allalia.Libraries.IO.err;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using DBObjects = de.allalia.ChampionSeries.Modules.Configurator.db.DBObjects;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.InputPanel
{
    /// <summary>
    /// A panel for entering result (archery)
    /// </summary>
    public class ResultInputArchery : UserControl, IPropertyListener, INagivationPanel
    {
        #region Fields
        /// <summary>
        /// Should the contest or discipline be selected after switching the contest?
        /// </summary>
        private bool restore_discipline = false;

        /// <summary>
        /// Stores all information about all contests
        /// </summary>
        private Dictionary<int, ContestStartplanElement> dictElements;

        /// <summary>
        /// Text of the last node handled by ContestNavigation_AfterSelect; a node with the same
        /// text is not processed again.
        /// </summary>
        private String currentSelection = string.Empty;

        /// <summary>
        /// True if this UserControl is already preloaded
        /// </summary>
        private bool _preloaded = false;

        /// <summary>
        /// Created in Preload and reused for every contest that is not a super node, with its
        /// Contest swapped each time.
        /// </summary>
        private LowerClassPanel _lower_class_panel;
        #endregion

        #region Constructors
        /// <summary>
        /// Create a new ResultInputArchery instance
        /// </summary>
        public ResultInputArchery()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Statically save the content of this panel
        /// </summary>
        /// <returns>an error object, or null if all information could be saved succesfully</returns>
        public ErrorObject DoSave()
        {
            // apr is only inside pContent after a lap button was clicked, because SetContent
            // clears pContent; otherwise there is nothing to save and null is returned.
            if (pContent.Controls.Contains(apr))
            {
                return apr.DoSave();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// <see cref="INagivationPanel.Preload"/>
        /// </summary>
        public void Preload()
        {
            // Initial value of restore_discipline; PropertyChanged keeps it current afterwards.
            restore_discipline = DBAccess.Settings.GetBoolean(PublicConstants.Settings.Names.RESTORE_DISCIPLINE_OR_CONTEST, PublicConstants.Settings.DefaultValues.RESTORE_DISCIPLINE_OR_CONTEST);
            CSProperties.AddListener(this);
            if(dictElements != null)
            {
                dictElements.Clear();
            }

            // CreateTree calls Clear and Add on this dictionary, so it must exist before the tree
            // is built.
            dictElements = new Dictionary<int, ContestStartplanElement>();

            CreateTree();
            // Selecting a node can raise AfterSelect, so content may already be shown at this
            // point.
            tvContestNavigation.SelectFirstNode();
            lHeader.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            _lower_class_panel = new LowerClassPanel(this)
            {
                Dock = DockStyle.Fill
            };
            if(tvContestNavigation.SelectedNode != null)
            {
                // Keeps the quick search box in step with the initial selection.
                tbQuicksearch.Text = tvContestNavigation.SelectedNode.Text;
            }
            // Until this is set, RelaodCurrent does nothing.
            _preloaded = true;
        }

        /// <summary>
        /// Builds the left tree for in the Configuration
        /// </summary>
        public void CreateTree()
        {          
            // Remembered so the rebuilt tree can try to restore the previous selection at the end.
            TreeNode oldSelection = tvContestNavigation.SelectedNode;
            tvContestNavigation.ClearGroupNodes();
            dictElements.Clear();

            List<Contest> list = new List<Contest>();

            //add contest nodes
            foreach(Contest cont in ContestControl.GetAllowedContestsWithoutForwarded(SportTypes.Archery))
            {
                // Only contests that are superclasses, or have at least one starter, are listed.
                if(DB_Startplan.IsSuperClass(cont.CON_ID) || DB_Starter.CountContestStarter(cont.CON_ID, true) > 0)
                {
                    // A contest whose super contest is itself is a real contest; any other value
                    // means it hangs under another contest.
                    int superContestId = DB_Startplan.GetSuperContest(cont);

                    //if contest is no real contest add element to dictionary which indicates that it has no children and has no own contest information

                    if (superContestId != cont.CON_ID)
                    {
                        // Attached contest: drawn gray, with no data adapter; selecting it opens
                        // the lower-class panel for its super contest.
                        ContestStartplanElement scElement = new ContestStartplanElement(cont)
                        {
                            IsSuperNode = false,
                            SuperContest = superContestId,
                            ForeColor = System.Drawing.Color.LightGray
                        };

                        // Dictionary.Add throws if the same CON_ID appears twice.
                        dictElements.Add(cont.CON_ID, scElement);
                    }
                    else //else create an element with superclass information and load the startlist containing all child contests
                    {
                        // Super node: gets the start plan data adapter that is later filled to
                        // build the lap buttons.
                        ContestStartplanElement scElement = new ContestStartplanElement(cont)
                        {
                            IsSuperNode = true,
                            SuperContest = superContestId,
                            ForeColor = System.Drawing.Color.Black,
                            DataAdapter = DB_Start_Plan.GetContestDataAdapter(cont.CON_ID)
                        };

                        dictElements.Add(cont.CON_ID, scElement);
                    }
                    list.Add(cont);
                }
            }

            //add disciplines and contests to navigation
            tvContestNavigation.AddDisciplinesAndContests(DisciplineControl.SortedDisciplines.Where(d => SportTypes.Archery.Contains(d.SportType)).ToList(), list, null, (contest) => 
            { 
                // Every contest in list was added to dictElements above, so this lookup finds an
                // element for each contest passed in.
                return dictElements[contest.CON_ID]; 
            });
            tvContestNavigation.HideEmptyNodes();

            // Falls back to whatever the tree selected itself when nothing was selected before.
            tvContestNavigation.SelectedNode = oldSelection ?? tvContestNavigation.SelectedNode;
        }

        /// <summary>
        /// <see cref="INagivationPanel.RelaodCurrent"/>
        /// </summary>
        /// <param name="sender"></param>
        public void RelaodCurrent(NoticedForm sender)
        {
            if(_preloaded == true && tvContestNavigation.SelectedNode != null)
            {
                // The sender is a NoticedForm rather than a TreeView, so the handler skips its
                // save step.
                ContestNavigation_AfterSelect(sender, new TreeViewEventArgs(tvContestNavigation.SelectedNode));
            }
        }

        /// <summary>
        /// Is called when another node is selected in the navigation
        /// </summary>
        /// <param name="sender">the sender, can be null</param>
        /// <param name="e">arguments</param>
        private void ContestNavigation_AfterSelect(object sender, TreeViewEventArgs e)
        {
            //check if selection is already selected when "ContestNavigation_AfterSelect" is directly called (reload method)
            if(currentSelection == e.Node.Text)
            {
                return;
            }

            //require save for tree view nodes
            if(sender is TreeView && DoSave() != null)
            {
                return;
            }

            object tag = e.Node.Tag;

            if (tag is ContestStartplanElement contest)
            {
                // Header reads "Code (Label)".
                lHeader.Text = contest.Code + " (" + contest.Label + ")";
                // Three lines per button: "Lage", then the lap number, the day and the time; for
                // example lap 2 gives "Lage 2", then day, then time.
                const string LAP_TEXT = "Lage {0}\r\n{1}\r\n{2}";
                if (contest.IsSuperNode == false)
                {
                    // The lower-class panel receives the super contest, not the attached contest
                    // itself.
                    _lower_class_panel.Contest = ContestControl.Get(contest.SuperContest);
                    SetContent(_lower_class_panel);
                }
                else
                {
                    // This also removes apr from pContent, so DoSave returns null until a lap is
                    // chosen again.
                    SetContent(pRuns);

                    pRuns.SuspendLayout();

                    //remove all old buttons
                    foreach (Control b in pRuns.Controls.Cast<Control>().ToList())
                    {
                        // Each button's click handler is kept in its Tag, which allows it to be
                        // unsubscribed before the button is disposed.
                        if (b is Button)
                        {
                            //remove all assigned click handlers
                            if (b.Tag is EventHandler h)
                            {
                                ((Button)b).Click -= h;
                            }

                            pRuns.Controls.Remove(b);
                            ((Button)b).Dispose();
                        }
                    }
                    // Clears any remaining non-button controls as well.
                    pRuns.Controls.Clear();

                    DataTable dtContestStarters = new DataTable();
                    ((DbDataAdapter)contest.DataAdapter).Fill(dtContestStarters);

                    // Many starter rows share one lap, so the set keeps one entry per distinct
                    // lap, day and time. The same lap at two times yields two buttons.
                    var hashLaps = new HashSet<(int, string, string)>();

                    foreach (DataRow drContest in dtContestStarters.Rows)
                    {
                        int lap = DBObjects.GetInt(drContest["Durchgang"]);
                        string date = drContest["Tag"].ToString();
                        string time = drContest["Uhrzeit"].ToString();
                        // Rows with lap 0 or less, or with a missing day or time, get no button.
                        if (lap > 0 && !string.IsNullOrEmpty(date) && !string.IsNullOrEmpty(time))
                        {
                            hashLaps.Add(new(lap, date, time));
                        }
                    }

                    // pos is the x coordinate and lineBreak the fixed y coordinate, so all buttons
                    // sit on one row: x = 1, 87, 173 and so on, since each button is 85 wide plus
                    // a 1-pixel gap.
                    var pos = 1;
                    var lineBreak = 1;
                    foreach ((int lap, string date, string time) p in hashLaps)
                    {
                        Button lapbutton = new Button()
                        {
                            Text = string.Format(LAP_TEXT, p.lap, p.date, p.time),
                            Location = new System.Drawing.Point(pos, lineBreak),
                            Size = new System.Drawing.Size(85, 85),
                            FlatStyle = FlatStyle.Flat,
                            Name = string.Format("Lage{0}", p.lap)
                        };
                        // The lambda captures contest and p, so each button reopens its own lap.
                        EventHandler buttonClickHandler = (senderBt, eBt) =>
                        {
                            // Saves the lap currently being edited first; on error the switch is
                            // abandoned.
                            if (DoSave() != null)
                            {
                                return;
                            }

                            pContent.SuspendLayout();
                            apr.SuspendLayout();

                            // The single shared run panel is reinitialised and re-added after
                            // SetContent(pRuns) removed it. BringToFront makes it fill the space
                            // below the top-docked pRuns.
                            apr.Init(contest, p.lap);
                            pContent.Controls.Add(apr);
                            apr.BringToFront();

                            // Resets all lap buttons to white, then highlights the clicked one
                            // with the module colour.
                            foreach (Control b in pRuns.Controls)
                            {
                                if (b is Button)
                                {
                                    b.BackColor = System.Drawing.Color.White;
                                }
                            }

                            ((Button)senderBt).BackColor = ModuleContext.Instance.ColorControl.BackColor;

                            apr.ResumeLayout();
                            pContent.ResumeLayout();
                            pContent.PerformLayout();
                        };

                        lapbutton.Click += buttonClickHandler;
                        // Stored so the removal loop above can detach the handler.
                        lapbutton.Tag = buttonClickHandler;

                        pRuns.Controls.Add(lapbutton);
                        pos += lapbutton.Width + 1;
                    }

                    pRuns.ResumeLayout();
                    pRuns.PerformLayout();
                }
            }
            else
            {
                // Non-contest nodes such as disciplines show no content.
                SetContent(null);
            }

            //update selected node
            if (restore_discipline == true)
            {
                // A contest element is converted to a Contest before being passed to the
                // configurator; any other tag is passed as it is.
                ContestStartplanElement cspe = e.Node.Tag as ContestStartplanElement;
                if (cspe != null)
                {
                    ChampionshipControl.Configurator.SelectedItem = new Contest(cspe);
                }
                else
                {
                    ChampionshipControl.Configurator.SelectedItem = e.Node.Tag;
                }
            }
            // Recorded only at the end, so an aborted save leaves the previous value.
            currentSelection = e.Node.Text;
        }

        private void SetContent(Control control)
        {
            // Controls.Clear only detaches controls; apr, pRuns and the lower-class panel stay
            // alive for reuse.
            pContent.Controls.Clear();
            if (control != null)
            {
                pContent.Controls.Add(control);
            }
        }

        /// <summary>
        /// Is called when a key in the quciksearch text box is relased
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">event arguments</param>
        private void Quicksearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Runs on every key release, so the tree follows the text as it is typed.
            NavigateTo(tbQuicksearch.Text);
        }

        /// <summary>
        /// Tries to navigate to the given string
        /// </summary>
        /// <param name="txt">the string to navigate to</param>
        public void NavigateTo(string txt)
        {
            tvContestNavigation.NavigateTo(txt);
        }

        /// <summary>
        /// <see cref="IPropertyListener.PropertyChanged(CSProperties.Property, Object)"/>
        /// </summary>
        /// <param name="property"><see cref="IPropertyListener.PropertyChanged(CSProperties.Property, Object)"/></param>
        /// <param name="value"><see cref="IPropertyListener.PropertyChanged(CSProperties.Property, Object)"/></param>
        public void PropertyChanged(CSProperties.Property property, Object value)
        {
            if (property == CSProperties.Property.RESTORE_DISCIPLINE)
            {
                // The value is cast to bool, so this property must always be sent as a bool.
                restore_discipline = (bool)value;
            }
        }

        /// <summary>
        /// <see cref="IPropertyListener.GetProperties"/>
        /// </summary>
        /// <returns><see cref="IPropertyListener.GetProperties"/></returns>
        public List<CSProperties.Property> GetProperties()
        {
            // RESTORE_DISCIPLINE is the only property this panel listens for.
            return new List<CSProperties.Property>() { CSProperties.Property.RESTORE_DISCIPLINE };
        }
        #endregion

        #region Designer

        private IContainer components = null;
        private Label lHeader;
        private Panel pContent;
        private Panel pRuns;
        private Panel pNavigation;
        private TextBox tbQuicksearch;
        private DisciplineTreeView tvContestNavigation;
        /// <summary>
        /// One run panel shared by all laps and contests; it is reinitialised through Init on each
        /// lap click.
        /// </summary>
        private ArcheryRunPanel apr;

        /// <summary>
        /// Remove all used resources
        /// </summary>
        /// <param name="disposing">true if all resources should be removed</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was assigned; the child controls are released
            // through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize the designer
        /// </summary>
        private void InitializeComponent()
        {
            this.pNavigation = new System.Windows.Forms.Panel();
            this.tbQuicksearch = new System.Windows.Forms.TextBox();
            this.lHeader = new System.Windows.Forms.Label();
            this.pContent = new System.Windows.Forms.Panel();
            this.pRuns = new System.Windows.Forms.Panel();
            this.tvContestNavigation = new de.allalia.ChampionSeries.Modules.Configurator.view.elements.DisciplineTreeView();
            this.pNavigation.SuspendLayout();
            this.apr = new ArcheryRunPanel();
            this.SuspendLayout();
            // 
            // pNavigation
            // 
            this.pNavigation.Controls.Add(this.tbQuicksearch);
            this.pNavigation.Dock = System.Windows.Forms.DockStyle.Left;
            this.pNavigation.Location = new System.Drawing.Point(0, 0);
            this.pNavigation.Name = "pNavigation";
            this.pNavigation.Size = new System.Drawing.Size(180, 545);
            this.pNavigation.TabIndex = 1;
            this.pNavigation.Controls.Add(this.tvContestNavigation);
            // 
            // tvContestNavigation
            // 
            this.tvContestNavigation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvContestNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvContestNavigation.Location = new System.Drawing.Point(0, 22);
            this.tvContestNavigation.Name = "tvContestNavigation";
            this.tvContestNavigation.Size = new System.Drawing.Size(154, 287);
            this.tvContestNavigation.TabIndex = 3;
            this.tvContestNavigation.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ContestNavigation_AfterSelect);
            // 
            // tbQuicksearch
            // 
            this.tbQuicksearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbQuicksearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbQuicksearch.Location = new System.Drawing.Point(0, 0);
            this.tbQuicksearch.Name = "tbQuicksearch";
            this.tbQuicksearch.Size = new System.Drawing.Size(180, 20);
            this.tbQuicksearch.TabIndex = 1;
            this.tbQuicksearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Quicksearch_KeyUp);
            // 
            // lHeader
            // 
            this.lHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lHeader.Location = new System.Drawing.Point(180, 0);
            this.lHeader.Name = "lHeader";
            this.lHeader.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lHeader.Size = new System.Drawing.Size(511, 36);
            this.lHeader.TabIndex = 5;
            this.lHeader.Text = "";
            this.lHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pRuns
            // 
            this.pRuns.Dock = System.Windows.Forms.DockStyle.Top;
            this.pRuns.Location = new System.Drawing.Point(0, 0);
            this.pRuns.Name = "pRuns";
            this.pRuns.Size = new System.Drawing.Size(511, 90);
            this.pRuns.TabIndex = 5;
            // 
            // pContent
            // 
            this.pContent.Controls.Add(this.pRuns);
            this.pContent.Controls.Add(apr);
            this.pContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pContent.Location = new System.Drawing.Point(180, 36);
            this.pContent.Name = "pContent";
            this.pContent.Size = new System.Drawing.Size(511, 509);
            this.pContent.TabIndex = 6;

            apr.Dock = DockStyle.Fill;
            apr.BringToFront();
            // 
            // ResultInputArchery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pContent);
            this.Controls.Add(this.lHeader);
            this.Controls.Add(this.pNavigation);
            this.Name = "ResultInputArchery";
            this.Size = new System.Drawing.Size(691, 545);
            this.pNavigation.ResumeLayout(false);
            this.pNavigation.PerformLayout();
            apr.ResumeLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
