/*
 * Runs a vertical tool strip whose buttons toggle info panels that live in a separate container
 * control. Each button is mapped to a factory that returns its panel, creating it on first use; a
 * new panel is added hidden to PanelContainer when one is set. PanelContainer therefore has to be
 * assigned before any panel property, button click or PreloadPanels is reached, or panels are
 * created but never placed. PreloadPanels creates all panels up front and shows those whose stored
 * settings flags say so.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.help.infobar.panels;

namespace de.allalia.ChampionSeries.Modules.Configurator.help.infobar
{
    // ##################################################################
    //                         infobar.CSInfoBar
    // ##################################################################
    /// <summary>
    /// Senkrechte Leiste am rechten Rand des Konfigurators. Jeder Knopf blendet eines der
    /// Info-Panels (Hilfe, Kalender, Notizen, Disziplinen, Wettkampfklassen, Schnellsuche) im
    /// PanelContainer ein oder aus. Angeheftete Panels (CS_SETTINGS helppanel, calendarpanel,
    /// noticepanel) werden beim Vorladen gleich angezeigt.
    /// </summary>
    public class CSInfoBar : ToolStrip
    {
        /// <summary>
        /// Maps each button to a delegate over the matching property, so the first click creates
        /// the panel and later clicks get the same instance. The delegates also give PreloadPanels
        /// the list of all panels.
        /// </summary>
        private readonly Dictionary<ToolStripButton, Func<InfoPanel>> buttons = new Dictionary<ToolStripButton, Func<InfoPanel>>();

        private HelpPanel helpPanel;
        private CalendarPanel calendarPanel;
        private NoticePanel noticePanel;
        private ListPanel disciplinePanel;
        private ListPanel classPanel;
        private LookupPanel lookupPanel;

        public CSInfoBar()
        {
            this.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.TextDirection = ToolStripTextDirection.Vertical90;

            // The six buttons appear from top to bottom in this order.
            AddButton(@"Hilfe", Properties.Resources.vista_help, () => this.HelpPanel);
            AddButton(@"Kalender", Properties.Resources.vista_calendar, () => this.CalendarPanel);
            AddButton(@"Notizen", Properties.Resources.vista_note, () => this.NoticePanel);
            AddButton(@"Disziplinen", Properties.Resources.list, () => this.DisciplinePanel);
            AddButton(@"Wettkampfklassen", Properties.Resources.BS_list, () => this.ClassPanel);
            AddButton(@"Schnellsuche", Properties.Resources.vista_search, () => this.LookupPanel);
        }

        private void AddButton(string text, System.Drawing.Image image, Func<InfoPanel> panel)
        {
            ToolStripButton button = new ToolStripButton(text, image)
            {
                DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
                TextImageRelation = TextImageRelation.ImageAboveText,
                ToolTipText = text
            };
            button.Click += this.Button_Click;
            this.buttons.Add(button, panel);
            this.Items.Add(button);
        }

        /// <summary> Der Bereich, in dem die Panels (rechts angedockt) angezeigt werden. </summary>
        public Control PanelContainer { get; set; }

        public HelpPanel HelpPanel
        {
            // The null-coalescing assignment builds and attaches the panel only once; later reads
            // return the cached field.
            get { return this.helpPanel ?? (this.helpPanel = this.Attach(new HelpPanel())); }
        }

        public CalendarPanel CalendarPanel
        {
            get { return this.calendarPanel ?? (this.calendarPanel = this.Attach(new CalendarPanel())); }
        }

        public NoticePanel NoticePanel
        {
            get { return this.noticePanel ?? (this.noticePanel = this.Attach(new NoticePanel())); }
        }

        public ListPanel DisciplinePanel
        {
            // The discipline and class panels share the ListPanel type and differ only by the
            // constant passed in.
            get { return this.disciplinePanel ?? (this.disciplinePanel = this.Attach(new ListPanel(ListPanel.DISCIPLINE))); }
        }

        public ListPanel ClassPanel
        {
            get { return this.classPanel ?? (this.classPanel = this.Attach(new ListPanel(ListPanel.CLASS))); }
        }

        public LookupPanel LookupPanel
        {
            get { return this.lookupPanel ?? (this.lookupPanel = this.Attach(new LookupPanel())); }
        }

        /// <summary> Ein neues Panel wird unsichtbar in den PanelContainer gelegt. </summary>
        private T Attach<T>(T panel) where T : InfoPanel
        {
            // Panels start hidden, so creating them, for example during preload, does not show
            // them.
            panel.Visible = false;
            if (this.PanelContainer != null)
            {
                this.PanelContainer.Controls.Add(panel);
            }
            return panel;
        }

        /// <summary>
        /// Legt alle Panels an und zeigt die an, die beim letzten Mal angeheftet waren.
        /// </summary>
        public void PreloadPanels()
        {
            // Each factory is invoked only for its side effect, which forces every panel to be
            // created and attached.
            foreach (Func<InfoPanel> panel in this.buttons.Values)
            {
                panel();
            }

            // Only the help, calendar and notice panels have stored flags, each read with false as
            // the default.
            if (DBAccess.Settings.GetBoolean(@"helppanel", false))
            {
                this.HelpPanel.ShowPanel();
            }
            if (DBAccess.Settings.GetBoolean(@"calendarpanel", false))
            {
                this.CalendarPanel.ShowPanel();
            }
            if (DBAccess.Settings.GetBoolean(@"noticepanel", false))
            {
                this.NoticePanel.ShowPanel();
            }
        }

        private void Button_Click(object sender, EventArgs e)
        {
            // The sender is one of the buttons registered in AddButton, since only those subscribe
            // to this handler.
            InfoPanel panel = this.buttons[(ToolStripButton)sender]();
            if (panel.Visible)
            {
                panel.Visible = false;
            }
            else
            {
                // A shown panel is brought to the front of the container's z-order, so other
                // docked panels do not cover it, and it takes focus.
                panel.Visible = true;
                panel.BringToFront();
                panel.Focus();
            }
        }
    }
}
