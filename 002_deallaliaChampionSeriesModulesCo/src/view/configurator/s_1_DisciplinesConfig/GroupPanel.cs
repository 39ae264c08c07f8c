/*
 * Builds a panel of three buttons that apply a class preset either to every discipline of the
 * event or to one group of disciplines, leaving the actual change to DisciplineModel. The owner
 * sets NodeType, GroupId and DisciplineModel. NodeType chooses both the warning text and which
 * model method each click calls, and GroupId is read only for GROUP_NODE. The state-federation
 * defaults button asks before changing anything, the open-class button shows an info box first,
 * and the no-class button acts at once.
 */
using System;
using static de.allalia.ChampionSeries.Modules.Configurator.data.DisciplineGroup;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_1_DisciplinesConfig
{
    public partial class GroupPanel : System.Windows.Forms.UserControl
    {
        #region Konstruktoren/Destruktoren

        public GroupPanel()
        {
            // CreateToolTips has to come after InitializeComponent, which creates toolTip and the
            // buttons it attaches to.
            InitializeComponent();
            CreateToolTips();

            //Farben
            this.lHeader.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
            // The designer's fixed gradient colours are replaced with the module's colour scheme,
            // so ModuleContext.Instance must already be set up when the panel is constructed.
            this.lHeader.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.lWarning.GradientColorActive = ModuleContext.Instance.ColorControl.ErrorMarkup;
            this.lWarning.GradientColorTwo = ModuleContext.Instance.ColorControl.ErrorMarkup;
            this.btNoClass.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
            this.btNoClass.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.btOpenClass.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
            this.btOpenClass.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.btRSBStd.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
            this.btRSBStd.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
        }

        #endregion Konstruktoren/Destruktoren

        #region Eigenschaften

        /// <summary>
        /// The click handlers read this field directly to choose between the event-wide and the
        /// group-wide action.
        /// </summary>
        private NodeType _node_type;
        public NodeType NodeType
        {
            get { return _node_type; }
            set
            {
                this._node_type = value;
                // Any value other than EVENT_NODE gets the group-wide text, but the click handlers
                // only act on EVENT_NODE and GROUP_NODE.
                if (this._node_type == NodeType.EVENT_NODE)
                {
                    this.lWarning.Text = "Einstellungen, die hier vorgenommen werden, betreffen ALLE Disziplinen!";
                }
                else
                {
                    this.lWarning.Text = "Einstellungen, die hier vorgenommen werden, betreffen ALLE Disziplinen dieser Gruppe!";
                }
            }
        }

        public GroupID GroupId { get; set; }
        /// <summary>
        /// Every button action goes through this model, so it must be assigned before any button is
        /// clicked.
        /// </summary>
        public DisciplineModel DisciplineModel { get; set; }

        #endregion Eigenschaften

        private void CreateToolTips()
        {
            this.toolTip.SetToolTip(this.btRSBStd, "RSB-Vorgaben für ALLE Disziplinen laden");
            this.toolTip.SetToolTip(this.btNoClass, "Keine Startberechtigung für ALLE Disziplinen");
            this.toolTip.SetToolTip(this.btOpenClass, "Offene Klasse für ALLE Disziplinen");
        }

        private void RSBStd_Click(object sender, System.EventArgs e)
        {
            var question = "Durch das Ändern von Klassen werden ggf. Startgelder, Startpläne und Limite einzelner Wettkämpfe zurückgesetzt. Möchten Sie fortsetzen?";
            // Only a Yes answer changes anything; any other answer leaves the disciplines
            // untouched.
            if (ModuleContext.Instance.MessageBoxes.ShowQuestion(question) == System.Windows.Forms.DialogResult.Yes)
            {
                if (this._node_type == NodeType.EVENT_NODE)
                {
                    this.DisciplineModel.LoadAllRSBDefault();
                }
                else if (this._node_type == NodeType.GROUP_NODE)
                {
                    this.DisciplineModel.LoadGroupRSBDefaults(this.GroupId);
                }
            }
        }

        private void OpenClass_Click(object sender, System.EventArgs e)
        {
            var info = "Offene Klasse wird nur auf Disziplinen angewendet, in denen die Schützenklasse vorhanden ist.";
            // The info box is only informational, so the change follows it with no way to cancel.
            ModuleContext.Instance.MessageBoxes.ShowInfo(info);
            if (this._node_type == NodeType.EVENT_NODE)
            {
                this.DisciplineModel.LoadAllOpenClass();
            }
            else if (this._node_type == NodeType.GROUP_NODE)
            {
                this.DisciplineModel.LoadGroupOpenClass(this.GroupId);
            }
        }

        private void NoClass_Click(object sender, System.EventArgs e)
        {
            // This button applies its change immediately, with no question or info box.
            if (this._node_type == NodeType.EVENT_NODE)
            {
                this.DisciplineModel.LoadAllNoClass();
            }
            else if (this._node_type == NodeType.GROUP_NODE)
            {
                this.DisciplineModel.LoadGroupNoClass(this.GroupId);
            }
        }
    }

}
