/*
 * Hosts the starter-input step of the configurator. On the left is a discipline tree with a
 * quicksearch box; on the right is a content panel that shows an overview for the root node, or a
 * ShootingTabs control for the selected discipline. ShootingTabs controls are built on first
 * selection and cached by discipline id. They report changed contests through StarterCountChanged,
 * and DoSave later passes those contests to the starter-planning and startplan steps. DoSave also
 * lists every discipline whose current start is unsaved. When the restore setting is on, the tree
 * selection and the configurator's selected item follow each other in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_2_StarterInput {
	using System.Windows.Forms;

	using elements;
	using settings;

	using Framework.Objects.ShootingData;
	using Framework.Objects.StaticData;

	using de.allalia.Libraries.IO;
	using de.allalia.Libraries.IO.err;
	using de.allalia.Libraries.Components.Collections;
	using data;
	using monitoring;

	using d = controls.ChampionshipControl;
	using System.ComponentModel;
	using System.Data;
	using de.allalia.Framework.Database;
	using System.ComponentModel.Design;
	using System.Drawing;

	public class StarterInputPanel : UserControl, IPanelDescriptor, IPropertyListener {
		/// <summary>
		/// Cache of built tabs, keyed by DIS_ID. The code reads it expecting null for a discipline
		/// whose tabs were never built or were cleared by ClearNodes.
		/// </summary>
		private readonly NullableDictionary<int, ShootingTabs> tabList = new NullableDictionary<int, ShootingTabs>();
		/// <summary>
		/// Set from the stored setting in the constructor, and updated afterwards through
		/// PropertyChanged.
		/// </summary>
		private bool restore_discipline;
		/// <summary>
		/// Contests reported changed since the last non-buffer save, with no CON_ID repeated.
		/// </summary>
		private readonly List<Contest> currentlyChangedContests = new List<Contest>();

		private StarterOverview pStarterOverview;
		/// <summary>
		/// Placeholder shown for tree nodes that are neither the root nor a discipline.
		/// </summary>
		private readonly Panel empty = new Panel();

		public StarterInputPanel() {
			this.InitializeComponent();
			this.restore_discipline = db.DBAccess.Settings.GetBoolean(PublicConstants.Settings.Names.RESTORE_DISCIPLINE_OR_CONTEST, PublicConstants.Settings.DefaultValues.RESTORE_DISCIPLINE_OR_CONTEST);
			// Registration makes PropertyChanged receive RESTORE_DISCIPLINE updates.
			CSProperties.AddListener(this);
			this.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
			this.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
		}

		protected override void Dispose(bool disposing) {
			if(disposing) {
				this.components?.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer-generated Code

		// ReSharper disable once UseObjectOrCollectionInitializer
		private void InitializeComponent() {
			DataGridTextBoxColumn dataGridTextBoxColumn1 = new DataGridTextBoxColumn();
			dataGridTextBoxColumn1.Format = "";
			dataGridTextBoxColumn1.FormatInfo = null;
			dataGridTextBoxColumn1.Width = 75;
			DataGridTextBoxColumn dataGridTextBoxColumn2 = new DataGridTextBoxColumn();
			dataGridTextBoxColumn2.Format = "";
			dataGridTextBoxColumn2.FormatInfo = null;
			dataGridTextBoxColumn2.Width = 75;
			DataGridTextBoxColumn dataGridTextBoxColumn3 = new DataGridTextBoxColumn();
			dataGridTextBoxColumn3.Format = "";
			dataGridTextBoxColumn3.FormatInfo = null;
			dataGridTextBoxColumn3.Width = 200;
			DataGridTextBoxColumn dataGridTextBoxColumn4 = new DataGridTextBoxColumn();
			dataGridTextBoxColumn4.Format = "";
			dataGridTextBoxColumn4.FormatInfo = null;
			dataGridTextBoxColumn4.Width = 75;
			DataGridTextBoxColumn dataGridTextBoxColumn5 = new DataGridTextBoxColumn();
			dataGridTextBoxColumn5.Format = "";
			dataGridTextBoxColumn5.FormatInfo = null;
			dataGridTextBoxColumn5.Width = 75;
			this.dataGridTextBoxColumn1 = dataGridTextBoxColumn1;
			this.dataGridTextBoxColumn2 = dataGridTextBoxColumn2;
			this.dataGridTextBoxColumn3 = dataGridTextBoxColumn3;
			this.dataGridTextBoxColumn4 = dataGridTextBoxColumn4;
			this.dataGridTextBoxColumn5 = dataGridTextBoxColumn5;
			this.pNavigation = new Panel();
			this.tvNavigation = new DisciplineTreeView();
			this.tbQuicksearch = new TextBox();
			this.pBorder = new Panel();
			this.pContent = new Panel();
			this.pNavigation.SuspendLayout();
			this.SuspendLayout();
			// 
			// pNavigation
			// 
			this.pNavigation.Controls.Add(this.tvNavigation);
			this.pNavigation.Controls.Add(this.tbQuicksearch);
			this.pNavigation.Controls.Add(this.pBorder);
			this.pNavigation.Dock = DockStyle.Left;
			this.pNavigation.Location = new Point(0, 0);
			this.pNavigation.Name = "pNavigation";
			this.pNavigation.Size = new Size(150, 389);
			this.pNavigation.TabIndex = 2;
			// 
			// tvNavigation
			// 
			this.tvNavigation.BackColor = Color.White;
			this.tvNavigation.BorderStyle = BorderStyle.None;
			this.tvNavigation.Dock = DockStyle.Fill;
			this.tvNavigation.Location = new Point(0, 20);
			this.tvNavigation.Name = "tvNavigation";
			this.tvNavigation.Size = new Size(149, 369);
			this.tvNavigation.TabIndex = 0;
			this.tvNavigation.AfterSelect += this.Navigation_AfterSelect;
			// 
			// tbQuicksearch
			// 
			this.tbQuicksearch.Dock = DockStyle.Top;
			this.tbQuicksearch.Location = new Point(0, 0);
			this.tbQuicksearch.Name = "tbQuicksearch";
			this.tbQuicksearch.Size = new Size(149, 20);
			this.tbQuicksearch.TabIndex = 0;
			this.tbQuicksearch.Text = "textBox1";
			this.tbQuicksearch.KeyUp += this.Quicksearch_KeyUp;
			// 
			// pBorder
			// 
			this.pBorder.BackColor = Color.White;
			this.pBorder.BorderStyle = BorderStyle.FixedSingle;
			this.pBorder.Dock = DockStyle.Right;
			this.pBorder.Location = new Point(149, 0);
			this.pBorder.Name = "pBorder";
			this.pBorder.Size = new Size(1, 389);
			this.pBorder.TabIndex = 0;
			// 
			// pContent
			// 
			this.pContent.BackColor = Color.White;
			this.pContent.Dock = DockStyle.Fill;
			this.pContent.Location = new Point(150, 0);
			this.pContent.Name = "pContent";
			this.pContent.Size = new Size(442, 389);
			this.pContent.TabIndex = 2;
			// 
			// StarterInputPanel
			// 
			this.Controls.Add(this.pContent);
			this.Controls.Add(this.pNavigation);
			this.Name = "StarterInputPanel";
			this.Size = new Size(592, 389);
			this.pNavigation.ResumeLayout(false);
			this.pNavigation.PerformLayout();
			this.ResumeLayout(false);

		}

		private DataGridTextBoxColumn dataGridTextBoxColumn1;
		private DataGridTextBoxColumn dataGridTextBoxColumn2;
		private DataGridTextBoxColumn dataGridTextBoxColumn3;
		private DataGridTextBoxColumn dataGridTextBoxColumn4;
		private DataGridTextBoxColumn dataGridTextBoxColumn5;
		private Panel pContent;
		private Panel pBorder;
		private Panel pNavigation;
		private TextBox tbQuicksearch;
		private DisciplineTreeView tvNavigation;

		public readonly Container components = null;

		#endregion

		/// <summary>
		/// Rebuilds the group and discipline nodes from the allowed disciplines. tabList is left
		/// untouched, so cached tabs survive the rebuild.
		/// </summary>
		public void RefreshNodes() {
			this.tvNavigation.ClearGroupNodes();
			this.tvNavigation.AddDisciplines(Configurator.controls.DisciplineControl.GetAllowedDiscplines(), null);
			this.tvNavigation.HideEmptyNodes();
		}

		private void SetTab(Control tab) {
			foreach(Control control in this.pContent.Controls) {
				// When a ShootingTabs replaces another ShootingTabs, the old tab's search fields
				// are copied first so the search carries over. A failure is only logged, and the
				// switch goes on.
				if(tab is ShootingTabs shTab) {
					if(this.pContent.Controls[0] is ShootingTabs shBase) {
						try {
							shTab.SetSearchFields(shBase.GetSearchFields());
						} catch(Exception ex) {
							Log.Err.WriteLine("StarterInputPanel:SetTab()", "Eingabefelder übertragen: " + ex.Message);
						}
					}
				}
				this.pContent.Controls.Remove(control);
			}
			tab.Dock = DockStyle.Fill;
			this.pContent.Controls.Add(tab);
		}

		private void Navigation_AfterSelect(object sender, TreeViewEventArgs e) {
			// The overview is created on first selection of the root node and reused after that.
			if(e.Node == this.tvNavigation.RootNode) {
				if(this.pStarterOverview == null) {
					this.pStarterOverview = new StarterOverview();
				}
				this.SetTab(this.pStarterOverview);
			}
			else if(e.Node.Tag is Discipline selected) {
				ShootingTabs tabs = this.tabList[selected.DIS_ID];
				if(tabs == null) {
					tabs = new ShootingTabs(selected.DIS_ID);
					tabs.StarterCountChanged += this.StarterAdded;
					tabs.Dock = DockStyle.Fill;
					this.tabList[selected.DIS_ID] = tabs;
				}
				this.SetTab(tabs);
			}
			else {
				this.SetTab(this.empty);
			}
			// With restore on, selecting a discipline node sets the configurator to that
			// discipline, unless it already shows that discipline or a contest of it. For any
			// other node, the configurator is set only when nothing is selected there.
			if(this.restore_discipline) {
				if(e.Node.Tag is Discipline discipline) {
					if(d.Configurator.SelectedItem is Discipline cd) {
						if(discipline.DIS_ID != cd.DIS_ID) {
							d.Configurator.SelectedItem = discipline;
						}
					}
					else if(d.Configurator.SelectedItem is Contest c) {
						if(discipline.DIS_ID != c.DIS_ID) {
							d.Configurator.SelectedItem = discipline;
						}
					}
				}
				else if(d.Configurator.SelectedItem == null) {
					d.Configurator.SelectedItem = e.Node.Tag;
				}
			}
		}

		/// <summary>
		/// Propagation is skipped for BUFFER, and the changed contests are kept for a later save.
		/// Other exit types refresh the planning step and clear the list. The unsaved-start check
		/// runs for every exit type, and null means nothing is unsaved.
		/// </summary>
		public ErrorObject DoSave(PublicConstants.ExitType exit_type, ref bool _cancel_exit) {
			Cursor.Current = Cursors.WaitCursor;
			List<string> error_msgs = new List<string>();
			if(exit_type != PublicConstants.ExitType.BUFFER) {
				if(this.currentlyChangedContests.Count > 0) {
					s_4_StarterPlanning.StarterPlanningPanel sp = (s_4_StarterPlanning.StarterPlanningPanel)d.Configurator.GetStep(PublicConstants.Configurator.Steps.STARTER_PLANNING);
					sp?.PlanRefresh();

					s_3_Startplan.StartplanPanel plan = (s_3_Startplan.StartplanPanel)d.Configurator.GetStep(PublicConstants.Configurator.Steps.STARTPLAN);
					// The startplan is refreshed only once it has been preloaded, and only for the
					// changed CON_IDs.
					if(plan != null && plan.IsPreloaded()) {
						plan.RefreshStarts(this.currentlyChangedContests.Select(c => c.CON_ID).ToList());
					}
					this.currentlyChangedContests.Clear();
				}
			}
			// Walks root, group and discipline levels; only discipline nodes whose tabs have been
			// created are checked for an unsaved current start.
			foreach(TreeNode rootNode in this.tvNavigation.Nodes) {
				foreach(TreeNode groupNode in rootNode.Nodes) {
					foreach(TreeNode discNode in groupNode.Nodes) {
						if(!(discNode.Tag is Discipline discipline)) {
							continue;
						}
						ShootingTabs tabs = this.tabList[discipline.DIS_ID];
						if(tabs == null) {
							continue;
						}
						string not_saved = tabs.GetCurrentStarter();
						if(not_saved != null) {
							error_msgs.Add("Disziplin " + discNode.Text + ": Start " + not_saved + " wurde nicht gespeichert!");
						}
					}
				}
			}
			Cursor.Current = Cursors.Default;
			return error_msgs.Count > 0 ? new ErrorObject { Source = "Starter-Eingabe", ErrorMessages = error_msgs } : null;
		}

		public void PlanRefresh() {
			// do nothing
		}

		/// <summary>
		/// With restore on, moves the tree by code to the configurator's discipline, or to the
		/// discipline of its contest, whenever it differs from the tree's current discipline.
		/// </summary>
		public void Init() {
			if(!this.restore_discipline) {
				return;
			}
			if(this.tvNavigation.SelectedNode.Tag is Discipline treeDiscipline) {
				if(d.Configurator.SelectedItem is Discipline csDiscipline) {
					if(csDiscipline.DIS_ID != treeDiscipline.DIS_ID) {
						this.NavigateTo(csDiscipline.Code);
					}
				}
				else if(d.Configurator.SelectedItem is Contest c) {
					if(c.DIS_ID != treeDiscipline.DIS_ID) {
						this.NavigateTo(c.Discipline.Code);
					}
				}
			}
			else {
				if(d.Configurator.SelectedItem is Discipline csDiscipline) {
					this.NavigateTo(csDiscipline.Code);
				}
				else if(d.Configurator.SelectedItem is Contest c) {
					this.NavigateTo(c.Discipline.Code);
				}
			}
		}

		public string GetHelpURL() {
			return "st2.csht";
		}

		public void DiszChanged(List<int> visitedWK) {
			this.RefreshNodes();
		}

		private bool _preloaded;

		public bool IsPreloaded() {
			return this._preloaded;
		}

		/// <summary>
		/// The monitor is set to 4 steps. Two are performed together before the nodes load, and the
		/// first selected node's text is copied into the quicksearch box.
		/// </summary>
		public void Preload() {
			this._preloaded = true;

			#region init load view
			Monitor monitor = new Monitor();
			monitor.Init("Starter-Eingabe wird geladen...", 4, ModuleContext.Instance.Host.Form);
			monitor.Show();
			monitor.Refresh();
			#endregion

			this.empty.Dock = DockStyle.Fill;
			this.empty.BackColor = Color.White;



			monitor.PerformStep();
			monitor.PerformStep();

			this.RefreshNodes();

			monitor.PerformStep();

			this.tvNavigation.SelectFirstNode();
			if(this.tvNavigation.SelectedNode != null) {
				this.tbQuicksearch.Text = this.tvNavigation.SelectedNode.Text;
			}
			monitor.PerformStep();

			monitor.Finish();
		}

		public void SetFocus() {
			// do nothing
		}

		#region quicksearch

		/// <summary>
		/// Each key release navigates again using the whole box text.
		/// </summary>
		private void Quicksearch_KeyUp(object sender, KeyEventArgs e) {
			this.NavigateTo(this.tbQuicksearch.Text);
		}

		private void NavigateTo(string txt) {
			this.tvNavigation.NavigateTo(txt);
		}

		#endregion

		/// <summary>
		/// Merges the sending tab's changed contests, skipping any CON_ID already collected.
		/// </summary>
		private void StarterAdded(object sender, EventArgs e) {
			foreach(Contest contest in ((ShootingTabs)sender).GetChangedContests()) {
				if(!this.currentlyChangedContests.Select(c => c.CON_ID).Contains(contest.CON_ID)) {
					this.currentlyChangedContests.Add(contest);
				}
			}
		}

		public void PropertyChanged(CSProperties.Property property, object value) {
			if(property == CSProperties.Property.RESTORE_DISCIPLINE) {
				this.restore_discipline = (bool)value;
			}
		}

		public List<CSProperties.Property> GetProperties() {
			return new List<CSProperties.Property> { CSProperties.Property.RESTORE_DISCIPLINE, };
		}

		/// <summary>
		/// Klassen in den gegebenen Disziplinen
		/// löschen und Navigation aktualisieren
		/// </summary>
		public void ClearNodes(List<int> disIdList) {
			// The selected node's text is kept so the tree can return to it. The buffer save
			// reports nothing onward. The listed tabs are disposed and nulled so that their next
			// selection builds fresh ones.
			String t = this.tvNavigation.SelectedNode.Text;
			bool b = false;
			this.DoSave(PublicConstants.ExitType.BUFFER, ref b);
			foreach(int i in disIdList) {
				this.tabList[i]?.Dispose();
				this.tabList[i] = null;
			}
			this.NavigateTo(t);
		}
	}
}
