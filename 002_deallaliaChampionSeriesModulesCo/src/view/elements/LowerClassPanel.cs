/*
 * Shown when the chosen contest is planned together with another contest. The panel shows a fixed
 * explanation and a link naming that other contest. The Contest setter keeps the link text in step
 * with the stored contest. Clicking the link asks the navigation panel given at construction to
 * jump to the contest by its code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_4_StarterPlanning;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.elements
{
    /// <summary>
    /// Wird statt des Plans gezeigt, wenn ein Unterwettbewerb gewählt ist: der Wettbewerb wird
    /// mit seinem Oberwettbewerb zusammen geplant. Der Verweis führt im Navigationspanel zum
    /// Oberwettbewerb.
    /// </summary>
    public class LowerClassPanel : UserControl
    {
        /// <summary>
        /// Supplied by the creator and used only when the link is clicked.
        /// </summary>
        private readonly INagivationPanel navigationPanel;
        private readonly Label lInfo;
        private readonly LinkLabel llSuperContest;
        private Contest contest;

        public LowerClassPanel(INagivationPanel navigationPanel)
        {
            this.navigationPanel = navigationPanel;
            this.lInfo = new Label
            {
                Dock = DockStyle.Top,
                Height = 48,
                TextAlign = ContentAlignment.BottomLeft,
                Font = new Font("Microsoft Sans Serif", 9.75F),
                Text = "Dieser Wettbewerb wird zusammen mit dem folgenden Wettbewerb geplant:"
            };
            this.llSuperContest = new LinkLabel
            {
                Dock = DockStyle.Top,
                Height = 28,
                Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold)
            };
            this.llSuperContest.LinkClicked += this.SuperContest_LinkClicked;
            // Top-docked controls are laid out in reverse order of adding, so lInfo, added last,
            // sits above the link.
            this.Controls.Add(this.llSuperContest);
            this.Controls.Add(this.lInfo);
            this.BackColor = Color.White;
            this.Padding = new Padding(12);
        }

        /// <summary> Der Oberwettbewerb, mit dem der gewählte Wettbewerb geplant wird. </summary>
        public Contest Contest
        {
            get { return this.contest; }
            set
            {
                this.contest = value;
                // The link reads as code followed by the label in parentheses, for example "M40
                // (Men 40)". Null clears the text.
                this.llSuperContest.Text = value == null ? "" : value.Code + " (" + value.Label + ")";
            }
        }

        private void SuperContest_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Without a contest, a click does nothing.
            if (this.contest != null)
            {
                this.navigationPanel.NavigateTo(this.contest.Code);
            }
        }
    }
}
