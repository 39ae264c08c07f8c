/*
 * Reference panel listing either disciplines or competition classes, depending on the state passed
 * in. In discipline mode the combo box is hidden, and every discipline is listed by group with a
 * blank line between groups. In class mode the combo box is filled with disciplines, and selecting
 * one lists the codes and labels of its class set.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;

namespace de.allalia.ChampionSeries.Modules.Configurator.help.infobar.panels
{
    // ##################################################################
    //                         infobar.panels.ListPanel
    // ##################################################################
    public class ListPanel : InfoPanel
    {
        public const int DISCIPLINE = 0;
        public const int CLASS = 1;

        /// <summary>
        /// Only DISCIPLINE (0) selects discipline mode; any other value behaves as CLASS.
        /// </summary>
        private readonly int state;

        //Components
        private ComboBox cbDisciplines;
        private ListBox lbContent;

        public ListPanel(int state)
        {
            this.state = state;
            // The base constructor already set the caption while state was still 0. For example,
            // new ListPanel(CLASS) first shows " Disziplinen", and this call corrects it to "
            // Wettkampfklassen".
            FixCaption();
            InitializeComponent();

            AddListener(lbContent, true);

            lbContent.BackColor = Color.White;

            if (state == DISCIPLINE)
            {
                cbDisciplines.Visible = false;
                // LINQ orderby is stable, so disciplines keep their SortedDisciplines order within
                // each group.
                var groups = from Discipline d in DisciplineControl.SortedDisciplines orderby d.GroupId select d;
                // -1 marks that no group has been seen yet, so no blank line is added before the
                // first entry. Groups A, A, B give "a1 ", "a2 ", "", "b1 ".
                DisciplineGroup.GroupID lastGroup = unchecked((DisciplineGroup.GroupID)(-1));

                foreach (Discipline disc in groups)
                {
                    if (lastGroup != disc.GroupId && (int)lastGroup != -1)
                    {
                        lbContent.Items.Add(@"");
                    }
                    lbContent.Items.Add(disc + @" ");
                    lastGroup = disc.GroupId;
                }
            }
            else
            {
                foreach (Discipline disc in DisciplineControl.SortedDisciplines)
                {
                    cbDisciplines.Items.Add(disc);
                }
                // Selecting index 0 raises SelectedIndexChanged, which fills the list. With no
                // disciplines the list stays empty.
                if (cbDisciplines.Items.Count > 0)
                {
                    cbDisciplines.SelectedIndex = 0;
                }
            }
        }

        private void InitializeComponent()
        {
	        lbContent = new ListBox();
	        cbDisciplines = new ComboBox();
	        SuspendLayout();
	        // 
	        // lbContent
	        // 
	        lbContent.BackColor = SystemColors.Control;
	        lbContent.BorderStyle = BorderStyle.None;
	        lbContent.Dock = DockStyle.Fill;
	        lbContent.Location = new Point(4, 51);
	        lbContent.Name = "lbContent";
	        lbContent.Size = new Size(204, 494);
	        lbContent.TabIndex = 10;
	        // 
	        // cbDisciplines
	        // 
	        cbDisciplines.Dock = DockStyle.Top;
	        cbDisciplines.DropDownStyle = ComboBoxStyle.DropDownList;
	        cbDisciplines.FormattingEnabled = true;
	        cbDisciplines.Location = new Point(4, 30);
	        cbDisciplines.Name = "cbDisciplines";
	        cbDisciplines.Size = new Size(204, 21);
	        cbDisciplines.TabIndex = 17;
	        cbDisciplines.SelectedIndexChanged += Disciplines_SelectedIndexChanged;
	        // 
	        // ListPanel
	        // 
	        Controls.Add(lbContent);
	        Controls.Add(cbDisciplines);
	        Name = "ListPanel";
	        Size = new Size(208, 553);
	        Controls.SetChildIndex(cbDisciplines, 0);
	        Controls.SetChildIndex(lbContent, 0);
	        ResumeLayout(false);
        }

        protected override string GetCaption()
        {
            return state == ListPanel.DISCIPLINE ? " Disziplinen" : " Wettkampfklassen";
        }

        private void Disciplines_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When nothing is selected, the list keeps its current content.
            var disc = cbDisciplines.SelectedItem as Discipline;

            if (disc != null)
            {
                var cs = disc.GetClassSet();

                lbContent.Items.Clear();

                foreach (CSClass csc in cs.SortedClasses)
                {
                    lbContent.Items.Add(csc.Code + @"    " + csc.Label);
                }
            }
        }
    }
}
