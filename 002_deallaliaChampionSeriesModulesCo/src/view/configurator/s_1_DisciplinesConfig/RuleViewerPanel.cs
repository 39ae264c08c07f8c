/*
 * Shows the discipline and team rules in a grid that is read-only except for the half column,
 * which a SYROVAN licence unlocks. Preload fills the grid from DB_RulesConfig.GetRulesView behind
 * a one-step progress monitor and marks the panel as loaded. DoSave writes edited half values back
 * to CS_RULES through a SQLite data adapter. The other IPanelDescriptor members are empty, apart
 * from GetHelpURL. Rows alternate between two colours, and the filler Dummy column cannot be
 * filtered.
 */
using System.Collections.Generic;
using Syncfusion.Data;
using Syncfusion.Data.Extensions;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using System.Windows.Forms;
using Syncfusion.WinForms.DataGrid.Enums;
using Syncfusion.WinForms.DataGrid.Events;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_1_DisciplinesConfig
{
    public partial class RuleViewerPanel : UserControl, IPanelDescriptor
    {
        #region globale Variablen

        /// <summary>
        /// Only Preload sets this flag and IsPreloaded reports it; nothing here resets it.
        /// </summary>
        private bool _preloaded;

        #endregion globale Variablen

        #region Konstruktoren/Destruktoren
        public RuleViewerPanel()
        {
            InitializeComponent();

            // The colour scheme is applied only at run time, so the designer keeps its own
            // colours.
            if (!this.DesignMode)
            {
                this.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
                this.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
                this.sfDgRules.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
                this.sfDgRules.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
            }
            this.sfDgRules.RowHeight = 22;
            // Text columns filter by substring, while the check-box column keeps its default
            // filter condition.
            this.sfDgRules.Columns.ForEach(column =>
            {
                if (!(column is Syncfusion.WinForms.DataGrid.GridCheckBoxColumn))
                {
                    column.FilterRowCondition = Syncfusion.WinForms.DataGrid.Enums.FilterRowCondition.Contains;
                }
            });
            var licence = de.allalia.Framework.Licence.LicenceHost.CurrentLicence;
            // Only a SYROVAN licence makes the half column editable; every other column stays
            // read-only.
            if (licence.IsSYROVAN)
            {
                this.sfDgRules.Columns.ForEach(column =>
                {
                    if (column.MappingName == "half")
                    {
                        column.AllowEditing = true;
                    }
                });
            }
        }

        public void SetDataSource(System.Data.DataTable _dt)
        {
            // The grid is bound to the table itself, so edits in the half column land in its rows
            // and are what DoSave later writes. Dispose also disposes this table, so the panel
            // takes ownership of it.
            this.sfDgRules.DataSource = _dt;
        }
        #endregion Konstruktoren/Destruktoren

        #region Interface
        public de.allalia.Libraries.IO.err.ErrorObject DoSave(PublicConstants.ExitType exit_type, ref bool _cancel_exit)
        {
            if (this.sfDgRules.DataSource != null)
            {
                // Without a SYROVAN licence nothing is written, and the method still returns null.
                if (de.allalia.Framework.Licence.LicenceHost.CurrentLicence.IsSYROVAN)
                {
                    var dt = this.sfDgRules.DataSource as System.Data.DataTable;
                    // The command builder derives the UPDATE from this SELECT, so the bound table
                    // must carry CON_ID and half, and only the half values of changed rows are
                    // written back.
                    var dataAdapter = (System.Data.SQLite.SQLiteDataAdapter)DBAccess.Connection.CreateDataAdapter("SELECT CON_ID, half FROM CS_RULES");
                    using (var _cmdB = new System.Data.SQLite.SQLiteCommandBuilder(dataAdapter))
                    {
                        dataAdapter.Update(dt);
                    }
                    dt.AcceptChanges();
                    dataAdapter.Dispose();
                }
            }
            return null;
        }

        public void PlanRefresh()
        {
        }

        public void Init()
        {
        }

        public string GetHelpURL()
        {
            return "st2.csht";
        }

        public void DiszChanged(List<int> visitedWK)
        {
        }

        public bool IsPreloaded()
        {
            return this._preloaded;
        }

        public void Preload()
        {
            Monitor loadMonitor = new Monitor();

            // The monitor has one step, matching the single data load below.
            loadMonitor.Init("Disziplin- und Mannschaftsregeln werden geladen...", 1, ModuleContext.Instance.Host.Form);
            loadMonitor.Show();
            loadMonitor.Refresh();

            this.SetDataSource(DB_RulesConfig.GetRulesView());

            loadMonitor.PerformStep();

            this._preloaded = true;
            loadMonitor.Finish();

        }

        public void SetFocus()
        {
        }
        #endregion Interface

        private void Rules_QueryRowStyle(object sender, QueryRowStyleEventArgs e)
        {
            // Only data rows with an even index get BackColor. Odd data rows and every other row
            // type, such as header and filter rows, get DesktopColor; for example, row 2 is
            // BackColor and row 3 is DesktopColor.
            if ((e.RowType == Syncfusion.WinForms.DataGrid.Enums.RowType.DefaultRow) &&
                 ((e.RowIndex % 2) == 0))
            {
                e.Style.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            }
            else
            {
                e.Style.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
            }
        }

        private void Rules_FilterChanging(object sender, FilterChangingEventArgs e)
        {
            // The Dummy column only fills the remaining width, so any attempt to filter it is
            // refused.
            if (e.Column.MappingName == "Dummy")
            {
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                // The bound table is disposed together with the panel, so a table passed to
                // SetDataSource must not be used afterwards.
                if (this.sfDgRules.DataSource != null)
                {
                    (this.sfDgRules.DataSource as System.Data.DataTable).Dispose();
                }
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
