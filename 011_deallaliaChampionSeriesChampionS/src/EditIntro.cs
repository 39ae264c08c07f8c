/*
 * Shows a help panel for the steps of a championship: each of nine gradient step buttons, wired up
 * in the designer part, has a click handler that writes a fixed German heading into lTitle and a
 * fixed explanation into lDescription. Both labels start empty and only ever hold the text of the
 * most recently clicked step, since every handler overwrites both. The handlers ignore sender,
 * event arguments and the Tag numbers set on the buttons, so each button is tied to its text only
 * through its own handler.
 */
using System;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.ChampionShot.Intro
{
    public partial class EditIntro : UserControl
    {
        /// <summary>
        /// Creates the panel with no step selected; title and description stay blank until a step
        /// button is clicked.
        /// </summary>
        public EditIntro()
        {
            // Builds the labels and attaches every step's Click handler; without this call the
            // buttons exist neither on screen nor as event sources.
            InitializeComponent();
        }

        /// <summary>
        /// Runs for the first button, at the top of the step list.
        /// </summary>
        private void Step0_common_Click(object sender, EventArgs e)
        {
            // Title and description are always set together, so the heading never names a
            // different step than the text below it.
            this.lTitle.Text = "Allgemein";
            // Adjacent string literals are joined with +, and "\n\n" puts a blank line between
            // paragraphs in the multi-line label.
            this.lDescription.Text = "Im ersten Schritt einer Meisterschaft können Titel und Leiter angegeben werden." +
                "Startnummern für Einzel- und Mannschaftsschützen können zur automatischen Startnummern-Vergabe eingegeben werden.\n\nIn diesem Schritt werden auch die Stammdaten des RSB eingelesen.";
        }

        private void Step1_teamconfig_Click(object sender, EventArgs e)
        {
            this.lTitle.Text = "Disziplin- und Mannschaftsregeln";
            this.lDescription.Text = "In den Disziplin- und Mannschaftsregeln kann bestimmt werden, welche Klassen in einer Disziplin startberechtigt sind. " +
                "Ebenfalls können die Regeln für dieMannschaftsbildung eingestellt werden.\n\n" +
                "Zusätzlich können Wettkämpfe auf Halbprogramm gesetzt werden.";
        }

        private void Step2_starterinput_Click(object sender, EventArgs e)
        {
            this.lTitle.Text = "Starter-Eingabe";
            this.lDescription.Text = "In diesem Schritt werden die Starter und Mannschaften für die Meisterschaft eingegeben.\n\n" +
                "Starter können per Name, Vorname oder Wettkampfpassnummer gesucht werden.\n\n" +
                "Zusätzlich stehen Funktionen wie Mannschaftsbildungen und Aufnahme in eine Merkliste zur Verfügung\n\n" +
                "Neben der Eingabe stehen Einzel- und Mannschsftsübersichten bereit, in denen Sie Starter und Mannschaften bearbeiten und löschen können.";
        }

        private void Step3_startplan_Click(object sender, EventArgs e)
        {
            this.lTitle.Text = "Startplan";
            this.lDescription.Text = "ChampionShot bietet eine einfache Oberfläche zur Erstellung Ihres Startplans mit Austragungsorten und Startzeiten.\n\n" +
                "In einer Tabelle weden sämtliche zugelassene Wettkämpfe aufgelistet. Diese können untereinander zugeordnet werden, sollten Wettkämpfe zusammaen ausgetragen werden.\n\n" +
                "Oberhalb der Tabelle erhalten Sie Informationen wie Durchgangsdauer und Beginn des letzten Durchgangs.\n\n";
        }

        private void Step4_starterplanning_Click(object sender, EventArgs e)
        {
            this.lTitle.Text = "Starter-Einplanung";
            this.lDescription.Text = "Nachdem der Startplan erstellt ist können Sie hier Ihre Starter einteilen.\n\n" +
                "Die Einteilung kann auch automatisch nach frei definierbaren Reihenfolgen oder Sortierungen nach Vorergebnis erfolgen.";
        }

        private void Step5_entryfees_Click(object sender, EventArgs e)
        {
            this.lTitle.Text = "Startgelder";
            this.lDescription.Text = "In diesem Schritt legen Sie die Startgelder pro Disziplin fest. Es können ebenfalls abweichende Startgelder einzelner Klassen angegeben werden.";
        }

        /// <summary>
        /// Supplies the text for the blue-tinted checking step; it only describes the check and
        /// runs none.
        /// </summary>
        private void Step7_control_Click(object sender, EventArgs e)
        {
            this.lTitle.Text = "Überprüfung";
            this.lDescription.Text = "Dieser Schritt überprüft Ihre bisherigen Eingabe Ihrer vorherigen Schritte und zeigt Ihnen mögliche Fehler auf. Beispielsweise können fehlende " +
                "Angaben oder Doppelstarts mit einer fehlenden Pause angezeigt werden.";
        }

        private void Step8_resultinput_Click(object sender, EventArgs e)
        {
            this.lTitle.Text = "Ergebnis-Eingabe";
            this.lDescription.Text = "Hier können Ergebnisse der Starter eingegeben oder diese aus Auswertmaschnen übernommen werden.\n\n" +
                "Außerdem können Sie hier Einstellungen zum Finalschießen angeben.";
        }

        /// <summary>
        /// Runs for the last button, at the bottom of the scrollable step panel, which is taller in
        /// content than its visible height.
        /// </summary>
        private void Step9_forward_Click(object sender, EventArgs e)
        {
            this.lTitle.Text = "Weitermeldung";
            this.lDescription.Text = "Erstellen Sie hier die Weitermeldung Ihrer Meisterschaft für die nächst höhere Mesterschaft.";
        }
    }
}
