/*
 * Calendar info panel: a three-month calendar whose days that have starts are shown bold, above a
 * tree describing the starts of a clicked day. Releasing the mouse on a day queries that date's
 * starts and rebuilds the tree. A contest whose id equals its parent is treated as a super contest
 * and lists its lower contests with starter counts. In VM report mode the tree pane is collapsed
 * and no dates are bolded. The pin state is stored under the "calendarpanel" setting.
 */
using System;
using System.Data;
using System.Windows.Forms;
using de.allalia.Framework.Database;
using de.allalia.ChampionSeries.Framework.Objects;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using DBObjects = de.allalia.ChampionSeries.Modules.Configurator.db.DBObjects;

namespace de.allalia.ChampionSeries.Modules.Configurator.help.infobar.panels
{
    public class CalendarPanel : InfoPanel
    {
        private SplitContainer _cal_splitter;
        private MonthCalendar _month_calendar;
        private TreeView tvStartplanEntries;

        public CalendarPanel()
        {
            InitializeComponent();

            // All three are focusable so that moving focus between them does not hide the panel.
            AddListener(_month_calendar, true);
            AddListener(_cal_splitter, true );
            AddListener(tvStartplanEntries, true);

            // Attached to MouseUp, so the tree is rebuilt when a mouse button is released over the
            // calendar.
            _month_calendar.MouseUp += Calendar_MouseMove;

            UpdateBoldedDates();

            if (ModuleContext.Instance.IsVMReport)
            {
                _cal_splitter.Panel2Collapsed = true;
            }
        }

        private void InitializeComponent()
        {
            _cal_splitter = new SplitContainer();
            _month_calendar = new MonthCalendar();
            tvStartplanEntries = new TreeView();
            _cal_splitter.Panel1.SuspendLayout();
            _cal_splitter.Panel2.SuspendLayout();
            _cal_splitter.SuspendLayout();
            SuspendLayout();
            // 
            // _cal_splitter
            // 
            _cal_splitter.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            _cal_splitter.BackColor = System.Drawing.Color.Gainsboro;
            _cal_splitter.Location = new System.Drawing.Point(5, 36);
            _cal_splitter.Name = "_cal_splitter";
            _cal_splitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // _cal_splitter.Panel1
            // 
            _cal_splitter.Panel1.BackColor = System.Drawing.Color.White;
            _cal_splitter.Panel1.Controls.Add(_month_calendar);
            // 
            // _cal_splitter.Panel2
            // 
            _cal_splitter.Panel2.Controls.Add(tvStartplanEntries);
            _cal_splitter.Size = new System.Drawing.Size(203, 657);
            _cal_splitter.SplitterDistance = 517;
            _cal_splitter.TabIndex = 17;
            // 
            // _month_calendar
            // 
            _month_calendar.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            _month_calendar.CalendarDimensions = new System.Drawing.Size(1, 3);
            _month_calendar.Location = new System.Drawing.Point(0, 0);
            _month_calendar.Name = "_month_calendar";
            _month_calendar.TabIndex = 15;
            // 
            // tvStartplanEntries
            // 
            tvStartplanEntries.BorderStyle = BorderStyle.FixedSingle;
            tvStartplanEntries.Dock = DockStyle.Fill;
            tvStartplanEntries.Location = new System.Drawing.Point(0, 0);
            tvStartplanEntries.Name = "tvStartplanEntries";
            tvStartplanEntries.Size = new System.Drawing.Size(203, 136);
            tvStartplanEntries.TabIndex = 0;
            // 
            // CalendarPanel
            // 
            Controls.Add(_cal_splitter);
            Name = "CalendarPanel";
            Size = new System.Drawing.Size(208, 693);
            Controls.SetChildIndex(_cal_splitter, 0);
            _cal_splitter.Panel1.ResumeLayout(false);
            _cal_splitter.Panel2.ResumeLayout(false);
            _cal_splitter.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Replaces the whole bolded set with the days from DB_Startplan, then repaints the
        /// calendar; VM report mode leaves it untouched.
        /// </summary>
        public void UpdateBoldedDates()
        {
            if (!ModuleContext.Instance.IsVMReport)
            {
                _month_calendar.BoldedDates = DB_Startplan.GetDays();
                _month_calendar.UpdateBoldedDates();
            }
        }

        protected override string GetCaption()
        {
        	return @" Kalender";
        }

        protected override void DoSaveAction(bool locked)
        {
            DBAccess.Settings.SetBoolean(@"calendarpanel", locked);
        }

        protected override void DoDisposeAction() {}

        private void Calendar_MouseMove(object sender, MouseEventArgs e)
        {
            // A MinValue time means the point hit no date, and the current tree is then kept.
            var time = _month_calendar.HitTest(e.Location).Time;
            if (time.Equals(DateTime.MinValue))
            {
                return;
            }

            // The tree is cleared first, so it only ever shows the day that was clicked last.
            tvStartplanEntries.Nodes.Clear();
            var table = DB_Startplan.GetStartsByDate(time);
            foreach (DataRow row in table.Rows)
            {
                var id = DBObjects.GetInt(row["CON_ID"]);
                var parent = DBObjects.GetInt(row["parent"]);
                var csco = ContestControl.Get(id);
	            // Super contests get their code in parentheses; for example, a row with CON_ID 7
	            // and parent 7 shows "(code)", and parent 3 shows the bare code.
	            string contestLabel = id == parent
		            ? $"({csco.Code})"
		            : csco.Code;
                var tr1 = tvStartplanEntries.Nodes.Add(contestLabel);

                // A super contest gets child nodes listing its lower contests and its total
                // starts, with a count for each lower contest, followed by location and start
                // time.
                if (id == parent)
                {
                    // super contest
                    var tr2 = tr1.Nodes.Add(@"Untergeordnete Wettkämpfe");
                    var tr3 = tr1.Nodes.Add(@"Starts insgesamt: " + DB_Starter.CountStarterFromSuperContest(id, true));
                    var lower_cids = DB_Startplan.GetLowerContests(id);

                    foreach (var cid in lower_cids)
                    {
                        var con = ContestControl.Get(cid);
                        tr2.Nodes.Add(con.Code);
                        tr3.Nodes.Add(con.Code + @": " + DB_Starter.CountContestStarter(cid, true));
                    }

                    tr1.Nodes.Add(@"Ort: " + row[@"location"]);
                    tr1.Nodes.Add(@"Zeit: " + row[@"startbegin"]);
                }
                else
                {
                    // sub contest
                    tr1.Nodes.Add(@"Starts: " + DB_Starter.CountContestStarter(id, true));
                    
                    tr1.Nodes.Add(@"Ort: " + row[@"location"]);
                    tr1.Nodes.Add(@"Zeit: " + row[@"startbegin"]);
                }
            }
            // The nodes hold only strings, so the table can be emptied and disposed once the tree
            // is built.
            table.Rows.Clear();
            table.Dispose();
        }
    }
}
